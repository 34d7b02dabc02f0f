/*
 * Shows one selection object at a time. While active, it counts timer down each frame and fires
 * the animator's timedOut trigger once it reaches zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class WeaponSelectUI : MonoBehaviour {
    public GameObject[] currentSelection = new GameObject[4];
    public float timer;
    public bool active;
    public Animator ani;

    public void OnSelectionChange(int selection) {
        foreach(GameObject i in currentSelection) {
            i.SetActive (false);
        }
        currentSelection[selection].SetActive(true);
    }

    private void Update() {
        if (active) {
            timer -= Time.deltaTime;
            
            if (timer <= 0) {
                ani.SetTrigger("timedOut");
                active = false;
            }
        }
    }
}
