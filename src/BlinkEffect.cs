/*
 * Blinks the sprite by switching its colour between transparent and opaque white, and holds each
 * state for a random 0 to 1 second.
 */
using UnityEngine;
using System.Collections;
using Anima2D;

public class BlinkEffect : MonoBehaviour {
	private float time;
	// Use this for initialization
	void Start () {
		StartCoroutine (blinkEffect ());
	}
	
	// Update is called once per frame
	void Update () {

	}
	IEnumerator blinkEffect(){
		this.gameObject.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,0f);
		time = Random.Range (0f,1f);
		yield return new WaitForSeconds (time);

		this.gameObject.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,1f);
		time = Random.Range (0f,1f);
		yield return new WaitForSeconds (time);

		// Each cycle hands over to a fresh coroutine, so the blink repeats forever.
		StartCoroutine (blinkEffect ());
	}
}
