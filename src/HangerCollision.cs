/*
 * Wears away one kind of damage on the plane while the mouse button is held and another collider
 * stays inside this trigger. This object's name picks which damage sprite fades: its alpha drops
 * by 0.5 per second and its colour is reset to white. Once the alpha is no longer above zero, the
 * drag components, the other collider and the damage object are destroyed, and a HangerClean
 * method on the main camera is called for that tool. Leaving the trigger stops the hammering and
 * dripping sounds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class HangerCollision : MonoBehaviour
{
    public GameObject dust;
    public GameObject scratch;
    public GameObject brokenWindow;
    public GameObject dent;

    /// <summary>
    /// Runs each physics step while touching, and Time.deltaTime here gives the fixed step. From
    /// full alpha a sprite fades out after about two seconds of contact, since 0.5 × 2 = 1.
    /// </summary>
    private void OnTriggerStay2D(Collider2D colide)
    {
        if (Input.GetMouseButton(0))
        {
            if (this.gameObject.name == "Plane" && colide.name == "Shawer")
            {
                // Fading and clean-up happen on different calls. The step that takes alpha to zero
                // or below only lowers it, and the next call finds it not above zero and does the
                // clean-up.
                if (dust.GetComponent<SpriteRenderer>().color.a > 0)
                {
                    dust.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, dust.GetComponent<SpriteRenderer>().color.a - 0.5f * Time.deltaTime);
                }
                else
                {
                    // Destroying the other object's collider ends the contact, so no further stay
                    // calls come from it and the clean-up runs once for each damage.
                    Destroy(this.gameObject.GetComponent<HangerDrag>());
                    Destroy(colide.GetComponent<HangerDrag>());
                    Destroy(colide.GetComponent<PolygonCollider2D>());
                    Destroy(dust);
                    Camera.main.GetComponent<HangerClean>().moveShowerBack();
                }
            }
            else if (this.gameObject.name == "Scratch")
            {
                // Unlike the Plane case, this case and the ones after it do not check the other
                // object's name, so any collider staying here while the button is held fades the
                // sprite.
                if (scratch.GetComponent<SpriteRenderer>().color.a > 0)
                {
                    GameObject.Find("Sparks").GetComponent<ParticleSystem>().Play();
                    GameObject.Find("Sparks").GetComponent<ParticleSystem>().Play();
                    scratch.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, scratch.GetComponent<SpriteRenderer>().color.a - 0.5f * Time.deltaTime);
                }
                else
                {
                    Destroy(this.gameObject.GetComponent<HangerDrag>());
                    Destroy(colide.GetComponent<HangerDrag>());
                    Destroy(colide.GetComponent<PolygonCollider2D>());
                    Destroy(scratch);
                    GameObject.Find("Sparks").GetComponent<ParticleSystem>().Stop();
                    Camera.main.GetComponent<HangerClean>().moveBuffBack();
                }
            }
            else if (this.gameObject.name == "Broken Glass")
            {
                if (brokenWindow.GetComponent<SpriteRenderer>().color.a > 0)
                {
                    // The sound is started only when it is not already playing, so it runs on
                    // across steps instead of restarting each step.
                    if (!GameObject.Find("water_drip").GetComponent<AudioSource>().isPlaying)
                    {
                        GameObject.Find("water_drip").GetComponent<AudioSource>().Play();
                    }
                    GameObject.Find("Glue Cap").GetComponent<Animator>().enabled = true;
                    GameObject.Find("water-drop-vector-png-11").GetComponent<Animator>().enabled = true;
                    brokenWindow.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, brokenWindow.GetComponent<SpriteRenderer>().color.a - 0.5f * Time.deltaTime);
                }
                else
                {
                    Destroy(this.gameObject.GetComponent<HangerDrag>());
                    Destroy(colide.GetComponent<HangerDrag>());
                    Destroy(colide.GetComponent<PolygonCollider2D>());
                    Destroy(brokenWindow);
                    Camera.main.GetComponent<HangerClean>().moveGlueBack();
                }
            }
            else if (this.gameObject.name == "Dent")
            {
                if (dent.GetComponent<SpriteRenderer>().color.a > 0)
                {
                    if (!GameObject.Find("hammering").GetComponent<AudioSource>().isPlaying)
                    {
                        GameObject.Find("hammering").GetComponent<AudioSource>().Play();
                    }
                    // The exit handler switches this animator off again, but only while the
                    // hammering sound is still playing.
                    GameObject.Find("itemHammer").GetComponent<Animator>().enabled = true;
                    dent.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, dent.GetComponent<SpriteRenderer>().color.a - 0.5f * Time.deltaTime);
                }
                else
                {
                    Destroy(this.gameObject.GetComponent<HangerDrag>());
                    Destroy(colide.GetComponent<HangerDrag>());
                    Destroy(colide.GetComponent<PolygonCollider2D>());
                    Destroy(dent);
                    Camera.main.GetComponent<HangerClean>().moveHammerBack();
                }
            }

        }
    }

    /// <summary>
    /// Runs for any collider that leaves, whatever this object's name. Each object looked up by
    /// GameObject.Find must exist in the scene, or the lookup's result cannot be used.
    /// </summary>
    void OnTriggerExit2D(Collider2D colide) {
        if (GameObject.Find("hammering").GetComponent<AudioSource>().isPlaying)
        {
            GameObject.Find("hammering").GetComponent<AudioSource>().Stop();
            GameObject.Find("itemHammer").GetComponent<Animator>().enabled = false;
        }
        if (GameObject.Find("water_drip").GetComponent<AudioSource>().isPlaying)
        {
            GameObject.Find("water_drip").GetComponent<AudioSource>().Stop();
        }
    }
}
