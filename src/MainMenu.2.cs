/*
 * Runs the main menu. On start it fixes the camera aspect at 1.5, shows the banner, plays
 * background music and begins an endless chain of bag animations. Clicks are tested against the
 * exit popup's Yes and No colliders, and Escape opens that popup while hiding the play and policy
 * buttons.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using DG.Tweening;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour
{
    public GameObject btnPlay;
    public GameObject position;
    public GameObject exitPopup;
    public GameObject btnYes;
    public GameObject btnNo;

    public GameObject policy;
    public GameObject policyBtn;
    public List<GameObject> bags;
    int count = 0;
    void Start()
    {
        Camera.main.aspect = (1.5f);
        StartCoroutine(bagsAnim());
        TsAdsManager.showBanner();
        GameObject.Find("bgSound").GetComponent<AudioSource>().Play();
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // ScreenToWorldPoint returns a point at the camera's depth, so z is reset to 0 to lie
            // in the plane of the 2D colliders before bounds.Contains is checked.
            Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            pos.z = 0;
            if (btnYes.GetComponent<BoxCollider2D>().bounds.Contains(pos))
            {
                Debug.Log("Button Yes ");
                Application.Quit();
            }
            if (btnNo.GetComponent<BoxCollider2D>().bounds.Contains(pos))
            {
                Debug.Log("Button No ");
                exitPopup.SetActive(false);
                btnPlay.SetActive(true);
                policyBtn.SetActive(true);
            }

        }
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            exitPopup.SetActive(true);
            btnPlay.SetActive(false);
            policyBtn.SetActive(false);
            policy.SetActive(false);
        }
    }
    public void btnPlayButton()
    {
        Debug.Log("start");
        GameObject.Find("letsplay").GetComponent<AudioSource>().Play();
        // Turning the button off keeps further taps during the one-second wait from starting more
        // loads of scene 10.
        btnPlay.GetComponent<Button>().interactable = false;
        StartCoroutine(wait());
    }
    public IEnumerator wait()
    {
        yield return new WaitForSeconds(1);
        Application.LoadLevel(10);
    }
    /// <summary>
    /// Each call waits 2 s, spawns bags[count], and moves it linearly for 5 s. When that move ends
    /// it starts a second 5 s move and then destroys the bag, while the next call begins at the
    /// same moment, so a bag appears every 7 s. count wraps from 9 to 0, so bags needs at least
    /// nine entries.
    /// </summary>
    public IEnumerator bagsAnim()
    {
        if (count >= 9)
        {
            count = 0;
        }

        yield return new WaitForSeconds(2f);
        GameObject temp = Instantiate(bags[count], position.transform.position, Quaternion.identity);
        temp.transform.DOMove(new Vector3(0.97f, -1.84f, 0), 5).SetEase(Ease.Linear).OnComplete(() =>
        {
            temp.transform.DOMove(new Vector3(-1.28f, -5.45f, 0), 5).OnComplete(() =>
            {
                Destroy(temp);
            }); ;
            count++;
            StartCoroutine(bagsAnim());
        });

    }
    public void PolicyOk()
    {
        policyBtn.SetActive(true);
        policy.SetActive(false);
    }
    public void PolicyBtn()
    {
        print("Privacy Policy");
        policyBtn.SetActive(true);
        policy.SetActive(true);
    }
}
