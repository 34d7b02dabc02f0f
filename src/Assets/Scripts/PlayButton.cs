/*
 * Click handler that fires the Go trigger on the assigned Animator.
 */
using UnityEngine;

public class PlayButton : MonoBehaviour
{
    public Animator Camera;

    public void OnClick()
    {
        Camera.SetTrigger("Go");
    }
}
