/*
 * Runs a timed bag-spawning round. After a 5 second intro, one bag is spawned about every two
 * seconds. Each bag scales toward the spawn marker's scale while sliding down off screen, and is
 * destroyed when the slide ends. Score and bag index are static, so Start resets them on every
 * scene load. The round ends once score reaches 20: completion effects play, the next button
 * appears and the level flag is saved.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class BagSorting : MonoBehaviour
{
    public List<GameObject> bags;
    public GameObject btnNext;

    [Space(10)]
    public static int bagCount = 0;
    public static Vector3 originalPosition;
    public GameObject bagsPosition;
    public Text scoreText;
    public static int score;

    // Use this for initialization
    void Start()
    {
        Camera.main.aspect = 1.5f;
        bagCount = 0;
        score = 0;
        StartCoroutine(showText());
        // bagCount was just reset to 0, so this records the first bag's position.
        originalPosition = this.bags[bagCount].transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        scoreText.text = score.ToString();
    }

    public IEnumerator RemovingBags(GameObject temp)
    {
        yield return new WaitForSeconds(1);
        Destroy(temp);
    }

    public IEnumerator moveBags()
    {
        // Score is checked right after each spawn, so the round ends on the next cycle once it
        // reaches 20.
        if (score >= 20)
        {
            randomSound();
            btnNext.GetComponent<Animator>().enabled = true;
            btnNext.transform.DOMove(new Vector3(4.14f, 0, 0), 1).OnComplete(() =>
            {
            });
            PlayerPrefs.SetInt("Level 3", 1);
            print("Game End");
        }
        else
        {
            // Only indices 0 to 8 are used; after the ninth bag it wraps, so the list needs at
            // least nine entries.
            if (bagCount >= 9)
            {
                bagCount = 0;
            }

            yield return new WaitForSeconds(2);

            GameObject temp = Instantiate(bags[bagCount], bagsPosition.transform.position, Quaternion.identity);
            temp.AddComponent<bagSortingDrag>();
            temp.transform.DOScale(bagsPosition.transform.localScale, 4).SetEase(Ease.Linear);
            temp.transform.DOMove(new Vector3(0, -5.5f, 0), 5).SetEase(Ease.Linear).OnComplete(() =>
            {
                Destroy(temp);
            });
            ++bagCount;

            StartCoroutine(moveBags());
        }
    }

    public void finishClicked()
    {
        Application.LoadLevel(1);
    }

    public void randomSound()
    {
        GameObject.Find("Task Completion").GetComponent<ParticleSystem>().Play();
        // Integer Random.Range excludes its upper bound, so this picks one of A1 to A13.
        GameObject.Find("A" + Random.Range(1, 14)).GetComponent<AudioSource>().Play();
        GameObject.Find("task").GetComponent<AudioSource>().Play();
    }

    public IEnumerator showText()
    {
        yield return new WaitForSeconds(5);
        Destroy(GameObject.Find("txt"));
        this.scoreText.gameObject.SetActive(true);

        StartCoroutine(moveBags());
    }

}
