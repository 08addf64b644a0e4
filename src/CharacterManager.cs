/*
 * Moves a queue of characters into slot positions and advances the queue when one is sent away.
 * catWalking walks the character at counter to the slot with the same index over five seconds. It
 * then increments counter and calls itself until every listed character is placed. goBack sends
 * the front character off to the left, removes it from the list and restarts catWalking from index
 * 0, so each remaining character shifts one slot forward.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class CharacterManager : MonoBehaviour {
    public List<GameObject> myCharacters;
    public List<GameObject> positions;
    public int counter;
    private int charatersDone = 3;
    public PassportCounter passportCounter;
    public int characterName = 1;



    public IEnumerator catWalking()
    {
        if (myCharacters.Count > counter)
        {
            yield return new WaitForSeconds(1);
            myCharacters[counter].SetActive(true);
            myCharacters[counter].GetComponent<Animator>().Play("Cat Walking");
            myCharacters[counter].transform.DOScale(positions[counter].transform.localScale,5);
            myCharacters[counter].transform.DOMove(positions[counter].transform.position,5).SetEase(Ease.Linear).OnComplete(() =>
            {
                // Only a character that ends at the same y as the first slot starts the passport
                // stamp.
                if(myCharacters[counter].transform.position.y == positions[0].transform.position.y)
                {
                    Camera.main.GetComponent<PassportCounter>().stampPassport();
                }
                myCharacters[counter].GetComponent<Animator>().Play("Cat");
                counter++;
                StartCoroutine(catWalking());
            });
        }
    }

    static TweenCallback jr;


    	
    public void goBack()
    {
        // With four characters done, the level is saved as completed and the Right button slides
        // in; the send-off below runs either way.
        if(passportCounter.charactersDone == 4)
        {
            GameObject.Find("Right").GetComponent<Animator>().enabled = true;
            PlayerPrefs.SetInt("Level 2", 1);
            GameObject.Find("Right").transform.DOMove(new Vector3(4.14f, 0, 0), 1).OnComplete(() =>
            {
            });
        }
        randomSound();
        counter = 0;
        myCharacters[counter].GetComponent<Animator>().Play("Cat Walking");
        myCharacters[counter].transform.DOMove(new Vector3(-8,- 2.23f,0), 5).SetEase(Ease.Linear).OnComplete(() =>
        {
            myCharacters[counter].GetComponent<Animator>().Play("Cat");
            myCharacters.RemoveAt(0);
            charatersDone--;
            StartCoroutine(catWalking());
        });
    }

    public void randomSound()
    {
        GameObject.Find("Task Completion").GetComponent<ParticleSystem>().Play();
        GameObject.Find("A" + Random.Range(1, 14)).GetComponent<AudioSource>().Play();
        GameObject.Find("task").GetComponent<AudioSource>().Play();
    }

    public void finishClicked()
    {
        Application.LoadLevel(1);
    }

}
