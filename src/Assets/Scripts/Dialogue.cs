using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Dialogue : MonoBehaviour
{
    public Transform parent;
    public Player player;

    public string npcName;

    [TextArea(3, 15)]
    public string[] lines;
    public bool[] options;

    public AudioSource audios;
    public AudioClip[] audioLines;

    /// <summary>
    /// Seconds waited after each typed character; 0.05 with a 40-character line takes about two
    /// seconds.
    /// </summary>
    public float textSpeed;
    public int index;

    public Text textcomponent;
    public Text namecomponent;

    public GameObject dialogueBox;

    public GameObject OptionsBox;
    public string yesOption;
    public string noOption;

    public bool shop;
    public bool quest;

    public bool inDialogue;

    void Start()
    {
        player = GameObject.Find("Grog").GetComponent<Player>();
        inDialogue = false;
    }

    void Update()
    {
        // Clicks are handled only while both the player and this NPC are in dialogue, so Dialogue
        // components on NPCs not in conversation ignore the click.
        if (player.inDialogue == true && inDialogue == true && Input.GetMouseButtonDown(0))
        {
            audios.Stop();

            // A fully typed line is detected by comparing the shown text with the source line.
            if (textcomponent.text == lines[index])
            {
                if (!options[index])
                {
                    NextLine();
                }
            }
            else
            {
                // Clicking mid-line stops the typing coroutine and shows the whole line at once,
                // and opens the options box right away if this line has one.
                StopAllCoroutines();
                if (options[index])
                {
                    Cursor.lockState = CursorLockMode.None;
                    OptionsBox.SetActive(true);
                    OptionsBox.GetComponent<DialogueOptions>().CurrentTarget = this;
                    OptionsBox.GetComponent<DialogueOptions>().shop = shop;
                    OptionsBox.GetComponent<DialogueOptions>().quest = quest;
                    OptionsBox.GetComponent<DialogueOptions>().sk = this.gameObject.GetComponent<Shopkeeper>();
                    OptionsBox.GetComponent<DialogueOptions>().button1 = yesOption;
                    OptionsBox.GetComponent<DialogueOptions>().button2 = noOption;
                    OptionsBox.GetComponent<DialogueOptions>().updateOptions();
                }
                textcomponent.text = lines[index];
            }
        }

    }

    public void StartDialogue()
    {
        inDialogue = true;
        parent.LookAt(player.transform);
        dialogueBox.SetActive(true);
        OptionsBox.SetActive(false);
        index = 0;
        namecomponent.text = npcName;
        audios.clip = audioLines[index];
        audios.Play();
        textcomponent.text = "";
        StartCoroutine(TypeLine());
    }

    IEnumerator TypeLine()
    {
        foreach(char c in lines[index].ToCharArray())
        {
            textcomponent.text += c;
            yield return new WaitForSeconds(textSpeed);
        }
        // The choices appear only after the last character; mouse look is paused and the cursor
        // unlocked so the buttons can be clicked.
        if (options[index])
        {
            Cursor.lockState = CursorLockMode.None;
            player.GetComponentInChildren<MouseLook>().menu = true;
            OptionsBox.SetActive(true);
            OptionsBox.GetComponent<DialogueOptions>().CurrentTarget = this;
            OptionsBox.GetComponent<DialogueOptions>().shop = shop;
            OptionsBox.GetComponent<DialogueOptions>().quest = quest;
            OptionsBox.GetComponent<DialogueOptions>().sk = this.gameObject.GetComponent<Shopkeeper>();
            OptionsBox.GetComponent<DialogueOptions>().button1 = yesOption;
            OptionsBox.GetComponent<DialogueOptions>().button2 = noOption;
            OptionsBox.GetComponent<DialogueOptions>().updateOptions();

        }
    }

    public void NextLine()
    {
        textcomponent.text = "";
        if (index < lines.Length -1)
        {
            index++;
            OptionsBox.SetActive(false);
            audios.clip = audioLines[index];
            audios.Play();
            textcomponent.text = string.Empty;
            StartCoroutine(TypeLine());
        }
        else
        {
            GameObject.Find("Grog").GetComponent<Player>().inDialogue = false;
            dialogueBox.SetActive(false);
            OptionsBox.SetActive(false);
            inDialogue = false;
        }
    }

}
