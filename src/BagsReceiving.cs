/*
 * Runs a conveyor scene: Start resets the shared counter and launches moveBags, which every two
 * seconds spawns a draggable copy of the next bag prefab, slides it across and off screen,
 * destroys it, and restarts itself. Update turns taps into scene loads through the home and menu
 * button colliders, which finishGame slides into view.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class BagsReceiving : MonoBehaviour
{

    /// <summary>
    /// Bag prefabs cycled by index; moveBags reads indexes 0 to 8, so at least nine entries are
    /// needed.
    /// </summary>
    public List<GameObject> bags;

    public Character character;

    public GameObject btnhome;
    public GameObject btnMenu;

    [Space(10)]
    public static int bagCount = 0;

    public static Vector3 originalPosition;

    public GameObject bagsPosition;

    // Use this for initialization
    void Start()
    {
        Camera.main.aspect = 1.5f;
        bagCount = 0;
        originalPosition = bags[bagCount].transform.position;
        character.moveCharacter();
        StartCoroutine(moveBags());
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Vector3 touchPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // Flattening z lets the 2D collider bounds contain the world-space tap point.
            touchPoint.z = 0.0f;

            if (btnhome.GetComponent<BoxCollider2D>().bounds.Contains(touchPoint))
            {
                print("Taped on Home");
                Application.LoadLevel(0);
            }
            if (btnMenu.GetComponent<BoxCollider2D>().bounds.Contains(touchPoint))
            {
                print("Taped on Menu");
                Application.LoadLevel(1);
            }
        } 
    }

    public IEnumerator RemovingBags(GameObject temp)
    {
        yield return new WaitForSeconds(1.0f);
        Destroy(temp);
    }

    public IEnumerator moveBags()
    {
        // Wraps at 9: after spawning index 8, bagCount becomes 9 and the next call resets it to 0.
        if (bagCount >= 9)
        {
            bagCount = 0;
        }
        yield return new WaitForSeconds(2.0f);
        GameObject temp = Instantiate(bags[bagCount], bagsPosition.transform.position, Quaternion.identity);
        temp.AddComponent<BagDrag>();
        // bags[bagCount] is read before the increment, so the first leg ends at the spawned
        // prefab's own height; each leg takes five seconds.
        temp.transform.DOMove(new Vector3(2.56f, bags[bagCount].transform.position.y, 0.0f), 5.0f).SetEase(Ease.Linear).OnComplete(() =>
        {
            temp.transform.DOMove(new Vector3(5.66f, -5.62f, 0.0f), 5.0f).SetEase(Ease.Linear).OnComplete(() =>
            {
                Destroy(temp);
            });
        });
        bagCount += 1;
        StartCoroutine(moveBags());
    }

    public void finishGame()
    {
        print("Game finished");
        btnhome.transform.DOMove(new Vector3(2.84f, 0.15f, 0.0f), 2.0f).OnComplete(() =>
        {
            // The collider is enabled only once the two-second slide has completed.
            btnhome.GetComponent<BoxCollider2D>().enabled = true;
        });

        btnMenu.transform.DOMove(new Vector3(2.84f, 1.62f, 0.0f), 2.0f).OnComplete(() =>
        {
            btnMenu.GetComponent<BoxCollider2D>().enabled = true;
        });
    }


}
