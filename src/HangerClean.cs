/*
 * Runs a four-step repair scene: shower, then buff on the scratch, glue on the broken window and
 * hammer on the dent. Update hit-tests each click against the buttons' BoxCollider2D bounds. A
 * tool button click stops its flashing, turns it off and calls the matching start method, which
 * slides the tool in, makes it flash, adds HangerDrag and enables the target collider. The public
 * moveBack methods are not called in this class. Each stops the tool's sound, sends the tool off
 * and destroys it, disables the target and starts the next button flashing. The last one reveals
 * the next button and stores a PlayerPrefs flag. A rate-us popup can hold back the first button.
 */
using UnityEngine;
using DG.Tweening;

public class HangerClean : MonoBehaviour {
	public GameObject btnNext;
	/// <summary>
	/// Static, so one value is shared by every instance; it is cleared when a tool button is
	/// clicked and set when a tool is sent back.
	/// </summary>
	public static bool indicatorTrack;
	public GameObject plane;
	public GameObject btnShower;
	public GameObject btnBuff;
	public GameObject btnGlue;
	public GameObject btnHammer;
	[Space(10f)]
	public GameObject sponge;
	public GameObject soap;
	public GameObject shower;
	public GameObject buff;
	public GameObject glue;
	public GameObject hammer;
	public GameObject rateUsPopop;
	public GameObject btnRateUs;
	public GameObject btnLater;
	[Space(10f)]
	public GameObject scratch;
	public GameObject brokenWindow;
	public GameObject dent;
	public GameObject indicator;
	// Use this for initialization
	void Start () {
		
		// Forces a 3:2 view on the main camera, whatever the screen's own shape.
		Camera.main.aspect = 1.5f;

		// The popup shows only when online and RateUs is 0, which is also what GetInt returns when
		// the key was never saved; in every other case the shower button starts at once.
		if (Application.internetReachability != NetworkReachability.NotReachable) {
			if (PlayerPrefs.GetInt ("RateUs") == 0) {
				rateUsPopop.SetActive (true);
			} else {
		// SetLoops(-1) repeats the fade to grey forever, which makes the button flash until
		// DOPause stops it.
		btnShower.GetComponent<SpriteRenderer> ().DOColor (Color.gray, 1f).SetLoops (-1);
		btnShower.GetComponent<BoxCollider2D> ().enabled = true;
			}
		} else {
			btnShower.GetComponent<SpriteRenderer> ().DOColor (Color.gray, 1f).SetLoops (-1);
			btnShower.GetComponent<BoxCollider2D> ().enabled = true;
		}

	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown (0)) {
			Vector3 mouse;
			mouse = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			// The depth from ScreenToWorldPoint is dropped so the point sits at z 0 for the bounds
			// test.
			mouse.z = 0;
			// Buttons are tested in this order and the first hit wins, so one click starts at most
			// one action.
			if (btnShower.GetComponent<BoxCollider2D> ().bounds.Contains (mouse)) {
				indicatorTrack = false;
				GameObject.Find ("click").GetComponent<AudioSource> ().Play ();
				btnShower.GetComponent<Collider2D> ().enabled = false;
				btnShower.GetComponent<SpriteRenderer> ().DOPause ();
				btnShower.GetComponent<SpriteRenderer> ().color = Color.white;
				startCleaning ();
			} else if (btnBuff.GetComponent<BoxCollider2D> ().bounds.Contains (mouse)) {
				indicatorTrack = false;
				GameObject.Find ("click").GetComponent<AudioSource> ().Play ();
				btnBuff.GetComponent<Collider2D> ().enabled = false;
				btnBuff.GetComponent<SpriteRenderer> ().DOPause ();
				btnBuff.GetComponent<SpriteRenderer> ().color = Color.white;
				cleanScratch ();
			} else if (btnGlue.GetComponent<BoxCollider2D> ().bounds.Contains (mouse)) {
				indicatorTrack = false;
				GameObject.Find ("click").GetComponent<AudioSource> ().Play ();
				btnGlue.GetComponent<Collider2D> ().enabled = false;
				btnGlue.GetComponent<SpriteRenderer> ().DOPause ();
				btnGlue.GetComponent<SpriteRenderer> ().color = Color.white;
				cleanWindow ();
			} else if (btnHammer.GetComponent<BoxCollider2D> ().bounds.Contains (mouse)) {
				indicatorTrack = false;
				GameObject.Find ("click").GetComponent<AudioSource> ().Play ();
				btnHammer.GetComponent<Collider2D> ().enabled = false;
				btnHammer.GetComponent<SpriteRenderer> ().DOPause ();
				btnHammer.GetComponent<SpriteRenderer> ().color = Color.white;
				cleanDent ();
			} 
			else if (btnRateUs.GetComponent<BoxCollider2D> ().bounds.Contains (mouse)) {
				// Rate Us saves RateUs as 1 so the popup stays hidden on later starts; Later below
				// closes it without saving, so it comes back next time.
				TsAdsManager.RateUs ();
				PlayerPrefs.SetInt ("RateUs", 1);
				rateUsPopop.SetActive (false);
				btnShower.GetComponent<SpriteRenderer> ().DOColor (Color.gray, 1f).SetLoops (-1);
				btnShower.GetComponent<BoxCollider2D> ().enabled = true;
			}
			else if (btnLater.GetComponent<BoxCollider2D> ().bounds.Contains (mouse)) {
				rateUsPopop.SetActive (false);
				btnShower.GetComponent<SpriteRenderer> ().DOColor (Color.gray, 1f).SetLoops (-1);
				btnShower.GetComponent<BoxCollider2D> ().enabled = true;
			}
		}
	}
	public void startCleaning(){
		indicator.GetComponent<SpriteRenderer> ().color = new Color (1f,1f,1f,1f);
		// The tool becomes draggable only after it reaches the work spot, since HangerDrag is
		// added in the tween's completion.
		shower.transform.DOMove (new Vector3 (2.53f,-2.24f,0),1).OnComplete (() => {
			shower.GetComponent<SpriteRenderer> ().DOColor (Color.gray, 1f).SetLoops (-1);
			// Only the shower gets a collider added at run time, on its first child; the other
			// tools get none added here.
			shower.transform.GetChild(0).gameObject.AddComponent<PolygonCollider2D> ();
			shower.AddComponent<HangerDrag> ();
		});
	}
	public void moveShowerBack(){
		indicatorTrack = true;
		indicator.GetComponent<SpriteRenderer> ().color = new Color (1f,1f,1f,0f);
		GameObject.Find ("Shower Sound").GetComponent<AudioSource>().Stop();
		shower.GetComponent<SpriteRenderer> ().DOPause ();
		shower.GetComponent<SpriteRenderer> ().color = Color.white;
		// Destroy waits for the one-second slide off-screen, so the tool stays visible while
		// leaving.
		shower.transform.DOMove (new Vector3 (8.24f,-1.42f,0),1).OnComplete (() => {
			Destroy(shower);
		});
		// Turning the plane's collider off ends the shower target before the buff step opens.
		plane.GetComponent<PolygonCollider2D> ().enabled = false;
		btnBuff.GetComponent<SpriteRenderer> ().DOColor (Color.gray, 1f).SetLoops (-1);
		btnBuff.GetComponent<BoxCollider2D> ().enabled = true;
	}
	public void cleanScratch(){
		indicator.transform.position = scratch.transform.position;
		indicator.GetComponent<SpriteRenderer> ().color = new Color (1f,1f,1f,1f);
		buff.transform.DOMove (new Vector3 (2.53f,-2.24f,0),1).OnComplete (() => {
			buff.GetComponent<SpriteRenderer> ().DOColor (Color.gray, 1f).SetLoops (-1);
			buff.AddComponent<HangerDrag> ();
			scratch.GetComponent<PolygonCollider2D> ().enabled = true;
		});
	}
	public void moveBuffBack(){
		indicatorTrack = true;
		GameObject.Find ("machine").GetComponent<AudioSource>().Stop();
		indicator.GetComponent<SpriteRenderer> ().color = new Color (1f,1f,1f,0f);
		buff.GetComponent<SpriteRenderer> ().DOPause ();
		buff.GetComponent<SpriteRenderer> ().color = Color.white;
		buff.transform.DOMove (new Vector3 (8.24f,-1.42f,0),1).OnComplete (() => {
			Destroy(buff);
		});
		// The scratch target closes and the glue button opens, so the steps can only run in order.
		scratch.GetComponent<PolygonCollider2D> ().enabled = false;
		btnGlue.GetComponent<SpriteRenderer> ().DOColor (Color.gray, 1f).SetLoops (-1);
		btnGlue.GetComponent<BoxCollider2D> ().enabled = true;
	}
	public void cleanWindow(){
		indicator.transform.position = brokenWindow.transform.position;
		indicator.GetComponent<SpriteRenderer> ().color = new Color (1f,1f,1f,1f);
		glue.transform.DOMove (new Vector3 (2.53f,-2.24f,0),1).OnComplete (() => {
			glue.GetComponent<SpriteRenderer> ().DOColor (Color.gray, 1f).SetLoops (-1);
			glue.AddComponent<HangerDrag> ();
			brokenWindow.GetComponent<PolygonCollider2D> ().enabled = true;
		});
	}
	public void moveGlueBack(){
		indicator.GetComponent<SpriteRenderer> ().color = new Color (1f,1f,1f,0f);
		indicatorTrack = true;
		GameObject.Find ("water_drip").GetComponent<AudioSource>().Stop();
		glue.GetComponent<SpriteRenderer> ().DOPause ();
		glue.GetComponent<SpriteRenderer> ().color = Color.white;
		glue.transform.DOMove (new Vector3 (8.24f,-1.42f,0),1).OnComplete (() => {
			Destroy(glue);
		});
		brokenWindow.GetComponent<PolygonCollider2D> ().enabled = false;
		btnHammer.GetComponent<SpriteRenderer> ().DOColor (Color.gray, 1f).SetLoops (-1);
		btnHammer.GetComponent<BoxCollider2D> ().enabled = true;
	}
	public void cleanDent(){
		indicator.transform.position = dent.transform.position;
		indicator.GetComponent<SpriteRenderer> ().color = new Color (1f,1f,1f,1f);
		hammer.transform.DOMove (new Vector3 (2.53f,-2.24f,0),1).OnComplete (() => {
			hammer.GetComponent<SpriteRenderer> ().DOColor (Color.gray, 1f).SetLoops (-1);
			hammer.AddComponent<HangerDrag> ();	
			dent.GetComponent<PolygonCollider2D> ().enabled = true;
		});
	}
	public void moveHammerBack(){
		indicatorTrack = true;
		GameObject.Find ("hammering").GetComponent<AudioSource>().Stop();
		indicator.GetComponent<SpriteRenderer> ().color = new Color (1f,1f,1f,0f);
		hammer.GetComponent<SpriteRenderer> ().DOPause ();
		hammer.GetComponent<SpriteRenderer> ().color = Color.white;
		hammer.transform.DOMove (new Vector3 (8.24f,-1.42f,0),1).OnComplete (() => {
			Destroy(hammer);
		});
		dent.GetComponent<PolygonCollider2D> ().enabled = false;
		hammer.GetComponent<SpriteRenderer> ().DOColor (Color.gray, 1f).SetLoops (-1);
		// The next button's Animator is turned on as it slides in over one second.
		btnNext.GetComponent<Animator>().enabled = true;
		btnNext.transform.DOMove (new Vector3 (4.14f,0,0),1).OnComplete (() => {

		});
		// Stores 1 under the key Level 4 once the hammer step ends.
		PlayerPrefs.SetInt ("Level 4", 1);
	}
	public void finishClicked(){
		print ("Clicked");
		// Loads the scene at build index 1.
		Application.LoadLevel (1);
	}
}
