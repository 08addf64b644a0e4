/*
 * Handles a click on one on-screen key for ticket name entry. Every key plays a click, sets the
 * background volume to half and appends its letter. Enter and Backspace also check or trim the
 * typed text first. A correct Enter hides the ticket input, opens the cash step through
 * PassportCounter and advances CharacterManager's expected name.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(BoxCollider2D))]
public class KeyboardButtonScript : MonoBehaviour
{
    public Text ticketTextPlace;
    public string typingLeter;
    public PassportCounter passportCounter;
    public GameObject ticketText;
    public CharacterManager characterManager;

    void OnMouseDown()
    {

        GameObject.Find("click").GetComponent<AudioSource>().Play();
        GameObject.Find("bgSound").GetComponent<AudioSource>().volume = 0.5f;
        if (this.gameObject.name == "Enter" && !ticketTextPlace.text.Equals(string.Empty))
        {
            print("Not Null");
            print(characterManager.characterName);
            // characterName selects which of four exact, case-sensitive names is expected; past 4
            // no name matches and the text turns red.
            if (characterManager.characterName == 1 && ticketTextPlace.text.Equals("JERRY"))
            {
                print("Jerry Name Matched");
                doneName();
            }
            else if (characterManager.characterName == 2 && ticketTextPlace.text.Equals("BOB"))
            {
                print("BOB Name Matched");
                doneName();
            }
            else if (characterManager.characterName == 3 && ticketTextPlace.text.Equals("JIMMY"))
            {
                print("JIMMY Name Matched");
                doneName();
            }
            else if (characterManager.characterName == 4 && ticketTextPlace.text.Equals("CHERRY"))
            {
                print("CHERRY Name Matched");
                doneName();
            }
            else
            {
                ticketTextPlace.color = Color.red;
            }
        }

        if (this.gameObject.name == "Backspace" && ticketTextPlace.text.Length > 0)
        {
            ticketTextPlace.text = ticketTextPlace.text.Remove(ticketTextPlace.text.Length - 1);
        }
        // This runs after the Enter check, so this key's own letter is never part of the
        // comparison.
        ticketTextPlace.text += typingLeter;
    }


    public void doneName()
    {
        ticketTextPlace.color = Color.black;
        passportCounter.keyboard.SetActive(false);
        passportCounter.ticket.SetActive(false);
        passportCounter.cashColider.SetActive(true);
        passportCounter.passport.SetActive(false);
        passportCounter.characterData[0].SetActive(false);
        ticketTextPlace.text = string.Empty;
        passportCounter.sortCash();
        // Raising the counter makes the next Enter expect the following name, for example JERRY
        // then BOB.
        characterManager.characterName++;
    }
}
