using DG.Tweening;
using UnityEngine;

public class BagsCollision : MonoBehaviour
{
    public float Posi;
    bool released, dropping;

    // The release is read once a frame in Update and handed to the next physics step, which may
    // come in a later frame; a frame can run no step or several.
    void Update()
    {
        if (Input.GetMouseButtonUp(0)) released = true;
    }

    void FixedUpdate()
    {
        dropping = released;
        released = false;
    }

    /// <summary>
    /// Acts only in the first physics step after the button is released while overlapping, so a drop
    /// is judged once against whichever slot it lands in.
    /// </summary>
    void OnTriggerStay(Collider colide)
    {
        print("InCollision");
        if (dropping)
        {
            dropping = false;
            print(gameObject);
            print("Tap Up");

            // A match means equal tags on the slot and the dropped bag.
            if (transform.CompareTag(colide.transform.tag))
            {
               
                print("Matched");
                BagSorting.score++;
                GameObject.Find("right-sound").GetComponent<AudioSource>().Play();
                // The drag script and collider are removed so the bag cannot be dragged or scored
                // again while it leaves.
                Destroy(colide.gameObject.GetComponent<bagSortingDrag>());
                Destroy(colide.gameObject.GetComponent<BoxCollider>());
                Camera.main.GetComponent<BagSorting>().StartCoroutine(Camera.main.GetComponent<BagSorting>().RemovingBags(colide.gameObject));
                colide.transform.DOMoveX(Posi, 1f).OnComplete(() =>
                {
                });
            }
            else
            {
                print("wrong");
                GameObject.Find("wrong-button").GetComponent<AudioSource>().Play();
                // A miss costs a point, and the clamp keeps the score from going below zero.
                BagSorting.score--;
                if (BagSorting.score == -1)
                {
                    BagSorting.score = 0;
                }
                // Puts the missed bag on sorting order 1 while it jumps to y = -5.5 in one second.
                colide.GetComponent<SpriteRenderer>().sortingOrder = 1;
                Destroy(colide.gameObject.GetComponent<bagSortingDrag>());
                Destroy(colide.gameObject.GetComponent<BoxCollider>());
                Camera.main.GetComponent<BagSorting>().StartCoroutine(Camera.main.GetComponent<BagSorting>().RemovingBags(colide.gameObject));

                colide.transform.DOJump(new Vector3(colide.transform.position.x, -5.5f, 0), 3, 1, 1f).OnComplete(() =>
                {
                });
            }
        }
    }
}
