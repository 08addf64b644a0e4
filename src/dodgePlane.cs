/*
 * Lets the player steer a plane vertically by holding on-screen up and down buttons, and starts
 * planeHandling's obstacle spawner when the scene begins. Only the plane's local y changes; x
 * stays fixed.
 */
using UnityEngine;
using UnityEngine.UI;

public class dodgePlane : MonoBehaviour {
    public planeHandling planehandling;
    public GameObject myPlane;
    private float positionY;
    private float positionX;
    [Space(10)]
    public GameObject bg;
    public bool btnUpState = true;
    public GameObject btnUp;
    public GameObject btnDown;

    // Use this for initialization
    void Start () {
		Camera.main.aspect = 1.5f;
        positionY = 0;
        StartCoroutine(planehandling.planeMove());
    }
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown(0))
        {
            // The press frame itself is skipped; movement starts on the next frame the button is
            // still held.
            return;
        }

        if (Input.GetMouseButton(0))
        {


            Vector3 touchPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // Zeroing z puts the point on the 2D plane so the collider bounds test can match.
            touchPos.z = 0;
            if(btnUp.GetComponent<BoxCollider2D>().bounds.Contains(touchPos))
            {
                moveMyPlaneUp();
            }
            else if(btnDown.GetComponent<BoxCollider2D>().bounds.Contains(touchPos))
            {
                moveMyPlaneDown();
            }
        }
    }

    private void moveMyPlaneUp()
    {
        print("Going Up");
        // The step is per frame, so at 60 frames per second the plane climbs about 6 units a
        // second and reaches the 2.75 cap from 0 in 28 frames.
        positionY += 0.1f;
        if(positionY >= 2.75f)
        {
            positionY = 2.75f;
        }
        myPlane.transform.localPosition = new Vector3(29.11f, positionY, 0);
    }

    private void moveMyPlaneDown()
    {
        print("Going Down");
        // The clamp runs after the subtraction, so y stops at -1.94 as the up move stops at 2.75.
        positionY -= 0.1f;
        if(positionY <= -1.94f)
        {
            positionY = -1.94f;
        }
        myPlane.transform.localPosition = new Vector3(29.11f, positionY, 0);
    }
}
