/*
 * Drives the main menu, with isExit acting as a single lock so that the exit popup, the play
 * action and the policy panel cannot be active together. Escape opens the exit popup and disables
 * Play; a tap on its Yes collider quits, and No closes it and re-enables Play.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class mainMenu : MonoBehaviour {

    public GameObject btnYes;
    public GameObject btnNo;
    public GameObject escapePopup;
    public GameObject btnPlay;
    public GameObject policyBtn;

    private bool isExit = false;

    // Use this for initialization
    void Start () {
        Camera.main.aspect = 1.5f;
    }
	
	// Update is called once per frame
	void Update () {
        if ((Input.GetKeyDown(KeyCode.Escape))&&(!isExit))
        { 
            isExit = true;
            // Disabled so Play cannot start a scene load behind the popup.
            btnPlay.GetComponent<Button>().interactable = false;
            escapePopup.SetActive(true);
        }

        if(Input.GetMouseButtonDown(0))
        {
            Vector3 touchPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            touchPoint.z = 0.0f;

            if(btnYes.GetComponent<BoxCollider2D>().bounds.Contains(touchPoint))
            {
                Application.Quit();
            }
            else if (btnNo.GetComponent<BoxCollider2D>().bounds.Contains(touchPoint))
            {
                escapePopup.SetActive(false);
                isExit = false;
                btnPlay.GetComponent<Button>().interactable = true;
            }
        } 
    }
    public void btnPlayButton()
    {
        // isExit stays true afterwards, so repeated presses during the one-second wait are
        // ignored.
        if (isExit == false)
        {
            btnPlay.GetComponent<Button>().interactable = false;
            // The sound is found by object name on each press, so that object must exist in the
            // scene.
            GameObject.Find("letsplay").GetComponent<AudioSource>().Play();
            isExit = true;
            StartCoroutine(loadingNewScene());
        }
    }
    public IEnumerator loadingNewScene()
    {
        yield return new WaitForSeconds(1.0f);
        Application.LoadLevel(8);
    }

    public void PolicyOk()
    {
        isExit = false;
        policyBtn.SetActive(false);
    }
    public void PolicyBtn()
    {
        // Opens only when no popup or load holds the lock; PolicyOk releases it.
        if (!isExit)
        {
            isExit = true;
            policyBtn.SetActive(true);
        }

    }
}
