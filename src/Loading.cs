/*
 * Sets the camera aspect to 1.5, widens the bar by one world unit per second, and once it is wider
 * than 6.54 calls TsAdsManager.showfb and loads scene 1.
 */
using UnityEngine;

public class Loading : MonoBehaviour {
    public GameObject fillBar;
    public float fill;
    void Start () {
        Camera.main.aspect = (1.5f);
    }
	
	void Update () {
        if (fillBar.GetComponent<SpriteRenderer>().size.x <= 6.54)
        {
            fillBar.GetComponent<SpriteRenderer>().size = new Vector2(fillBar.GetComponent<SpriteRenderer>().size.x + 1f * Time.deltaTime, fillBar.GetComponent<SpriteRenderer>().size.y);
        }
        else
        {
            TsAdsManager.showfb();
            Application.LoadLevel(1);
        }
	}
}
