/*
 * Blinks an Anima2D SpriteMeshInstance the same way as the sprite version: transparent, then
 * opaque white, each held for a random 0 to 1 second, without end.
 */
using UnityEngine;
using System.Collections;
using Anima2D;

public class BlinkEffectMesh : MonoBehaviour {
	private float time;
	// Use this for initialization
	void Start () {
		StartCoroutine (blinkEffect ());
	}
	
	// Update is called once per frame
	void Update () {

	}
	IEnumerator blinkEffect(){
		this.gameObject.GetComponent<SpriteMeshInstance>().color = new Color(1f,1f,1f,0f);
		time = Random.Range (0f,1f);
		yield return new WaitForSeconds (time);

		this.gameObject.GetComponent<SpriteMeshInstance>().color = new Color(1f,1f,1f,1f);
		time = Random.Range (0f,1f);
		yield return new WaitForSeconds (time);
		// A new coroutine starts each cycle as this one finishes, which keeps the loop going.
		StartCoroutine (blinkEffect ());
	}
}
