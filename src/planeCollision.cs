/*
 * Ends the run when this object's trigger touches an object tagged plane. It shows an explosion,
 * freezes controls and collisions, hides both sprites and brings up the replay button.
 */
using UnityEngine;
using UnityEngine.UI;

public class planeCollision : MonoBehaviour {
    public dodgePlane dodgeplane;
    public GameObject replayButton;
    void OnTriggerEnter2D(Collider2D colide)
    {
        if(colide.transform.tag == "plane")
        {
            print("Tabah");
            GameObject.Find("exp").GetComponent<ParticleSystem>().Play();
            dodgeplane.btnUp.GetComponent<BoxCollider2D>().enabled = false;
            dodgeplane.btnDown.GetComponent<BoxCollider2D>().enabled = false;
            this.gameObject.gameObject.GetComponent<PolygonCollider2D>().enabled = false;
            colide.gameObject.GetComponent<BoxCollider2D>().enabled = false;
            this.gameObject.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,0f);
            colide.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
            replayButton.gameObject.SetActive(true);
            replayButton.GetComponent<Animator>().enabled = true;
            replayButton.GetComponent<Button>().interactable = true;
            Destroy(this.gameObject);
            // Destroy is given the other object's collider component, not its GameObject, so that
            // object stays in the scene, hidden by the zero alpha set above.
            Destroy(colide);
        }
	}
}
