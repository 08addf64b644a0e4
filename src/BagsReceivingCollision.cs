/*
 * Handles a bag being dropped on a customer. Update latches the mouse release, FixedUpdate passes
 * it to one physics step, and OnTriggerStay2D spends it on the first overlap in that step. The
 * check covers the four named customers and a collider tagged "bag", and compares the bag's sprite
 * with the order sprite on child 0 of child 2. A match plays feedback, removes the bag, turns this
 * collider off, hides the current order box and sends the customer away through
 * Character.moveBack. A mismatch only destroys the bag.
 */
using UnityEngine;

public class BagsReceivingCollision : MonoBehaviour {
	public Character character;
	bool released, dropping;
	// The release is read once a frame in Update and handed to the next physics step, which may
	// come in a later frame; a frame can run no step or several.
	void Update(){
		if (Input.GetMouseButtonUp (0)) released = true;
	}
	void FixedUpdate(){
		// Copying and then clearing means one physics step sees a release, even in a frame that
		// runs several steps.
		dropping = released;
		released = false;
	}
	void OnTriggerStay2D(Collider2D colide){
		// This runs every physics step while the two overlap, so only the first step after the
		// mouse button comes up counts as a drop.
		if (dropping) {
			// Cleared first, so when several colliders overlap in the same step only the first
			// callback gets the drop.
			dropping = false;
			print ("Colider Tag: "+colide.tag);
			if (this.gameObject.name == "Squirel" && colide.transform.tag == "bag") {
				// Sprites compare by reference, so a bag matches only if it uses the same Sprite
				// asset as the order display.
				if (this.gameObject.transform.GetChild (2).transform.GetChild (0).GetComponent<SpriteRenderer> ().sprite == colide.GetComponent<SpriteRenderer> ().sprite) {
					randomSound ();
					print (colide);
					Destroy (colide.gameObject);
					this.gameObject.GetComponent<BoxCollider2D> ().enabled = false;
					// count is still the current customer here; it only changes in moveBack's
					// tween callback, after this box is hidden.
					character.orderBox [character.count].SetActive (false);

					character.moveBack ();
				} else {
					Destroy (colide.GetComponent<BagDrag>());
					Destroy (colide.gameObject);
				}
			}else if(this.gameObject.name == "Cat" && colide.transform.tag == "bag"){
				if (this.gameObject.transform.GetChild (2).transform.GetChild (0).GetComponent<SpriteRenderer> ().sprite == colide.GetComponent<SpriteRenderer> ().sprite) {
					randomSound ();
					print (colide);
					Destroy (colide.GetComponent<BagDrag>());
					Destroy (colide.gameObject);
					this.gameObject.GetComponent<BoxCollider2D> ().enabled = false;
					character.orderBox [character.count].SetActive (false);
					character.moveBack ();
				} else {
					Destroy (colide.GetComponent<BagDrag>());
					Destroy (colide.gameObject);
				}
			}else if(this.gameObject.name == "Bunny" && colide.transform.tag == "bag"){
				if (this.gameObject.transform.GetChild (2).transform.GetChild (0).GetComponent<SpriteRenderer> ().sprite == colide.GetComponent<SpriteRenderer> ().sprite) {
					randomSound ();
					print (colide);
					Destroy (colide.GetComponent<BagDrag>());
					Destroy (colide.gameObject);
					this.gameObject.GetComponent<BoxCollider2D> ().enabled = false;
					character.orderBox [character.count].SetActive (false);
					character.moveBack ();
				} else {
					Destroy (colide.GetComponent<BagDrag>());
					Destroy (colide.gameObject);
				}
			}else if(this.gameObject.name == "Panda" && colide.transform.tag == "bag"){
				if (this.gameObject.transform.GetChild (2).transform.GetChild (0).GetComponent<SpriteRenderer> ().sprite == colide.GetComponent<SpriteRenderer> ().sprite) {
					randomSound ();
					print (colide);
					Destroy (colide.GetComponent<BagDrag>());
					Destroy (colide.gameObject);
					this.gameObject.GetComponent<BoxCollider2D> ().enabled = false;
					character.orderBox [character.count].SetActive (false);
					character.moveBack ();
				} else {
					Destroy(colide.GetComponent<BagDrag>());
					Destroy (colide.gameObject);
				}
			}
		}
	}
	public void randomSound(){
		GameObject.Find ("Task Completion").GetComponent<ParticleSystem> ().Play ();
		// Random.Range with ints excludes the upper bound, so this picks one of A1 to A13.
		GameObject.Find ("A"+Random.Range(1,14)).GetComponent<AudioSource> ().Play ();
		GameObject.Find ("task").GetComponent<AudioSource> ().Play ();
	}
}
