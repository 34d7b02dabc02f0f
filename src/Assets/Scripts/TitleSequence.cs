using UnityEngine;

public class TitleSequence : MonoBehaviour
{
    public Animator title;
    public Animator butt1;
    public Animator butt2;
    public Animator butt3;
    bool titleStarted = false;
    float buttonDelay = 0.5f;
    // Start is called before the first frame update
    void Start()
    {
        // The title animation starts on the first frame. The buttons wait for buttonDelay to run
        // out.
        title.SetTrigger("Go");
        titleStarted = true;
    }
   
    // Update is called once per frame
    void Update() {
        if (titleStarted) {
            // With 0.5 s, the three buttons get "Go" about half a second after the title.
            if (buttonDelay <= 0) {
                butt1.SetTrigger("Go");
                butt2.SetTrigger("Go");
                butt3.SetTrigger("Go");
            } else
                buttonDelay -= Time.deltaTime;
        }
    }
}
