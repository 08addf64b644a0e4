/*
 * Spawns enemy planes at random intervals and tracks progress with a growing bar sprite. When the
 * bar is full, a planeMove call finishes the level. Otherwise it waits one to three seconds,
 * spawns a plane that crosses the screen in 15 seconds, widens the bar and calls itself again.
 * Finishing disables the player's controls and collider, flies the plane down to land, then loads
 * scene 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class planeHandling : MonoBehaviour {
    public GameObject myPlaneHandler;
    public List<GameObject> planes;
    private int number;
    private float yAxis;
    public GameObject bar;
    public dodgePlane dodgeplane;

      public IEnumerator planeMove()
    {
        // Each spawn adds 0.1 to the bar width, so a bar starting at 0 is full after 32 spawns.
        if (bar.GetComponent<SpriteRenderer>().size.x >= 3.2)
        {
            bar.GetComponent<SpriteRenderer>().size = new Vector2(3.2f, bar.GetComponent<SpriteRenderer>().size.y);
            PlayerPrefs.SetInt("Level 5", 1);
            GameObject.Find("plane-in-flight Landing").GetComponent<AudioSource>().Play();

            dodgeplane.btnUp.GetComponent<BoxCollider2D>().enabled = false;
            dodgeplane.btnDown.GetComponent<BoxCollider2D>().enabled = false;
            // Disabling the buttons and the plane's collider first keeps input and collisions from
            // acting while the landing tweens run.
            dodgeplane.myPlane.GetComponent<PolygonCollider2D>().enabled = false;
            dodgeplane.myPlane.transform.DOMove(new Vector3(22.05f, -4.12f, 0), 5).OnComplete(() =>
            {
                dodgeplane.myPlane.transform.DOMove(new Vector3(17.32f, -4.12f, 0), 5).OnComplete(() =>
                {
                    Destroy(dodgeplane.bg.GetComponent<bgScroll>());
                    Application.LoadLevel(1);
                });
            });
        }
        else
        {
            number = Random.Range(0, 4);
            yAxis = Random.Range(-2.78f, 4.39f);

            yield return new WaitForSeconds(Random.Range(1.0f, 3.0f));
            // Integer Random.Range(0, 4) yields 0 to 3, so the list needs at least four prefabs.
            GameObject temp = Instantiate(planes[Random.Range(0,4)], new Vector3(-30.17f, 0, 0), Quaternion.identity);
            temp.transform.DOMove(new Vector3(58.9f, Random.Range(-2.78f, 4.39f), 0), 15).SetEase(Ease.Linear).OnComplete(() =>
            {
                Destroy(temp);
            });
            bar.GetComponent<SpriteRenderer>().size = new Vector2(bar.GetComponent<SpriteRenderer>().size.x + 0.1f, bar.GetComponent<SpriteRenderer>().size.y);
            temp.GetComponent<AudioSource>().Play();
            StartCoroutine(planeMove());
        }
    }
	
    public void replay()
    {
        GameObject.Find("ReplayButton").GetComponent<Button>().interactable = false;
        GameObject.Find("ReplayButton").GetComponent<Animator>().enabled = false;
        GameObject.Find("ReplayButton").gameObject.SetActive(false);
        Application.LoadLevel(8);
    }
}
