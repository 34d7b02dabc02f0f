/*
 * Fades the RawImage's alpha toward fully opaque once OnDeath is called; before that the target
 * color equals the start color, so nothing changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class DeathFunny : MonoBehaviour
{
    public RawImage rawImage;
    private Color CurrentColor;
    private Color NewColor;

    void Start()
    {
        CurrentColor = rawImage.color;
        NewColor = CurrentColor;
    }

    public void OnDeath()
    {
        NewColor.a = 1;
    }

    void Update()
    {
        CurrentColor = Color.Lerp(CurrentColor, NewColor, 2 * Time.deltaTime);
        rawImage.color = CurrentColor;
    }
}
