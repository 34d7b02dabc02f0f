using UnityEngine;

public class SlimeAnimationScript : MonoBehaviour
{
    public AudioSource soundEffect;
    public AudioClip jump;
    public AudioClip dies;
    public GameObject parentObject;
    public ParticleSystem p;

    public void playSound()
    {
        soundEffect.PlayOneShot(jump);
    }

    public void onDeath()
    {
        soundEffect.PlayOneShot(dies);

        p.Play();
    }

    /// <summary>
    /// Destroys parentObject, not this GameObject, so the whole object assigned there is removed.
    /// </summary>
    public void destroyTheSlime()
    {
        Destroy(parentObject);
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
