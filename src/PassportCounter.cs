using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The passport desk, on the main camera. A traveller who reaches the desk gets the passport, the
/// desk card, the ticket and the keyboard; once the right name is typed, a tap on the cash pays and
/// sends the traveller away.
/// </summary>
public class PassportCounter : MonoBehaviour
{
    public GameObject keyboard;
    public GameObject ticket;
    public GameObject cashColider;
    public GameObject passport;
    /// <summary>Each traveller's desk card, the current one at [0].</summary>
    public List<GameObject> characterData;
    public int charactersDone;
    public CharacterManager characterManager;

    /// <summary>Set by sortCash while the cash waits for its tap.</summary>
    private bool paying;

    void Start()
    {
        Camera.main.aspect = 1.5f;
        StartCoroutine(characterManager.catWalking());
    }

    void Update()
    {
        if (paying && Input.GetMouseButtonDown(0))
        {
            Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            pos.z = 0;
            if (cashColider.GetComponent<BoxCollider2D>().bounds.Contains(pos))
            {
                paying = false;
                cashColider.SetActive(false);
                characterData.RemoveAt(0);
                charactersDone++;
                characterManager.goBack();
            }
        }
    }

    public void stampPassport()
    {
        passport.SetActive(true);
        characterData[0].SetActive(true);
        ticket.SetActive(true);
        keyboard.SetActive(true);
    }

    public void sortCash()
    {
        paying = true;
    }
}
