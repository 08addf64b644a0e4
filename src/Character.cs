/*
 * Walks customers to the counter and away one at a time, with count as the shared index into
 * characters, orderBox and bags. moveCharacter plays the walk and tweens the customer in over 5
 * seconds, then shows its order box and turns its collider on. moveBack shows the matching bag,
 * tweens the customer out, destroys it, increments count and calls moveCharacter for the next one.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
public class Character : MonoBehaviour {
	public List<GameObject> characters;
	public List<GameObject> orderBox;
	public int number;
	public int count;
	public List<GameObject> bags;

	public void moveCharacter(){
		print ("Coun "+count);
		number = Random.Range (0,characters.Count);
		characters [count].GetComponent<Animator> ().Play ("Cat Walking");
		characters [count].transform.DOMove (new Vector3(-0.91f,-1.37f,0),5).OnComplete( () => {	
			characters[count].GetComponent<Animator> ().Play("Cat");
			GameObject.Find("right-sound").GetComponent<AudioSource>().Play();
			orderBox[count].SetActive(true);
			characters[count].GetComponent<BoxCollider2D>().enabled = true;
		});
	}
	public void moveBack(){
		// The game finishes when the customer at count 3, the fourth one, leaves; that leave calls
		// no next customer.
		if (count >= 3) {
			print ("Done");
			characters [count].transform.DOMove (new Vector3 (7.25f, -1.37f, 0), 5).OnComplete( () => {	
				characters [count].GetComponent<Animator> ().Play ("Cat");
				Destroy (characters [count]);
				Camera.main.GetComponent<BagsReceiving> ().finishGame();
				count++;
			});
			return;
		}
		bags [count].GetComponent<SpriteRenderer> ().sortingOrder = 498;
		bags [count].SetActive (true);
		characters [count].GetComponent<Animator> ().Play ("Cat Walking");
		characters [count].transform.DOMove (new Vector3 (7.25f, -1.37f, 0), 5).OnComplete (() => {	
			characters[count].GetComponent<Animator>().Play("Cat");
			Destroy(characters[count]);
			// count goes up only after Destroy, so this callback still acts on the leaving
			// customer.
			count++;
			moveCharacter();

		});
	}
}
