/*
 * NPC talk zone: entering it makes this NPC the player's currentNPC and enables dialogue, and
 * leaving it disables dialogue.
 */
using UnityEngine;

public class NpcStartChat : MonoBehaviour
{
    void OnTriggerEnter(Collider collision)
    {
        if (collision.tag == "Player")
        {
            collision.GetComponentInParent<Player>().currentNPC = this.gameObject;
            collision.GetComponentInParent<Player>().canDialogue = true;
        }
    }

    void OnTriggerExit(Collider collision)
    {
        if (collision.tag == "Player")
        {
            collision.GetComponentInParent<Player>().canDialogue = false;
            // currentNPC is cleared only if it still points here, so leaving an older zone keeps a
            // newer NPC selected.
            if (collision.GetComponentInParent<Player>().currentNPC == this.gameObject)
            {
                collision.GetComponentInParent<Player>().currentNPC = null;
            }
        }
    }
}
