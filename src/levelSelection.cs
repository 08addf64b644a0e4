/*
 * Drives the level selection screen. On start it reads saved "Level N" flags from PlayerPrefs, and
 * each flag that is set hides the locks and enables the colliders of its tile and every earlier
 * tile. Update checks each click against the tiles in a fixed order. The first tile hit copies its
 * sprite into box, sets countLevel to a scene index and calls selection, which hides the banner
 * and loads that scene. The back button loads scene 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class levelSelection : MonoBehaviour {
    public GameObject box;
    public GameObject passport;
    public GameObject planeInterior;
    public GameObject hangerClean;
    public GameObject securityChecking;
    public GameObject bagsReceiving;
    public GameObject btnBack;
    public GameObject btnNext;

    public GameObject lockSecurity;
    public GameObject lockHanger;
    public GameObject lockInterior;
    public GameObject lockBagsReceive;

    /// <summary>
    /// Holds the scene index that selection loads, so the values used here (2, 3, 5, 6, 9) are
    /// scene numbers rather than level numbers.
    /// </summary>
    public int countLevel = 2;
    void Start () {
        Camera.main.aspect = (1.5f);
        TsAdsManager.showBanner();
        // The flags are tested independently rather than with else-if, so a later flag alone
        // unlocks everything before it; for example, only "Level 4" set still unlocks security,
        // hanger and interior. A missing key reads as 0 and unlocks nothing.
        if (PlayerPrefs.GetInt("Level 2") == 1)
        {
            lockSecurity.SetActive(false);
            securityChecking.GetComponent<BoxCollider2D>().enabled = true;
        }
        if (PlayerPrefs.GetInt("Level 3") == 1)
        {
            lockSecurity.SetActive(false);
            lockHanger.SetActive(false);
            securityChecking.GetComponent<BoxCollider2D>().enabled = true;
            hangerClean.GetComponent<BoxCollider2D>().enabled = true;
        }
        if (PlayerPrefs.GetInt("Level 4") == 1)
        {
            lockSecurity.SetActive(false);
            lockInterior.SetActive(false);
            lockHanger.SetActive(false);
            securityChecking.GetComponent<BoxCollider2D>().enabled = true;
            hangerClean.GetComponent<BoxCollider2D>().enabled = true;
            this.planeInterior.GetComponent<BoxCollider2D>().enabled = true;
        }
        if (PlayerPrefs.GetInt("Level 5") == 1)
        {
            lockSecurity.SetActive(false);
            lockInterior.SetActive(false);
            lockHanger.SetActive(false);
            lockBagsReceive.SetActive(false);
            securityChecking.GetComponent<BoxCollider2D>().enabled = true;
            hangerClean.GetComponent<BoxCollider2D>().enabled = true;
            this.planeInterior.GetComponent<BoxCollider2D>().enabled = true;
            bagsReceiving.GetComponent<BoxCollider2D>().enabled = true;
        }
    }
	
	void Update () {
        if(Input.GetMouseButtonDown(0))
        {
            Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            pos.z = 0;
            // The else-if chain lets only the first tile containing the point act, even if
            // colliders overlap; the back button is tested separately afterwards.
            if (passport.GetComponent<BoxCollider2D>().bounds.Contains(pos))
            {
                box.GetComponent<SpriteRenderer>().sprite = passport.GetComponent<SpriteRenderer>().sprite;
                countLevel = 2;
                selection();
            }

            else if (securityChecking.GetComponent<BoxCollider2D>().bounds.Contains(pos))
            {
                box.GetComponent<SpriteRenderer>().sprite = securityChecking.GetComponent<SpriteRenderer>().sprite;
                countLevel = 3;
                selection();
            }
            else if (hangerClean.GetComponent<BoxCollider2D>().bounds.Contains(pos))
            {
                countLevel = 5;
                selection();
                box.GetComponent<SpriteRenderer>().sprite = hangerClean.GetComponent<SpriteRenderer>().sprite;
            }
            else if (this.planeInterior.GetComponent<BoxCollider2D>().bounds.Contains(pos))
            {
                box.GetComponent<SpriteRenderer>().sprite = this.planeInterior.GetComponent<SpriteRenderer>().sprite;
                countLevel = 6;
                selection();
            }
            else if (bagsReceiving.GetComponent<BoxCollider2D>().bounds.Contains(pos))
            {
                box.GetComponent<SpriteRenderer>().sprite = bagsReceiving.GetComponent<SpriteRenderer>().sprite;
                countLevel = 9;
                selection();
            }
            if (btnBack.GetComponent<BoxCollider2D>().bounds.Contains(pos))
            {
                Application.LoadLevel(0);
                GameObject.Find("click").GetComponent<AudioSource>().Play();
            }     
        }
	}
    /// <summary>
    /// Maps countLevel to the same scene index. Any value other than 2, 3, 5, 6 or 9 loads nothing,
    /// though the banner is still hidden.
    /// </summary>
    public void selection()
    {
       print("Selection");
        TsAdsManager.hideBanner();
        if (countLevel == 2)
        {
            Application.LoadLevel(2);
        }
        else if (countLevel == 3)
        {
            Application.LoadLevel(3);
        }
        else if (countLevel == 5)
        {
            Application.LoadLevel(5);
        }
        else if (countLevel == 6)
        {
            Application.LoadLevel(6);
        }
        else if (countLevel == 9)
        {
            Application.LoadLevel(9);
        }
    }
}
