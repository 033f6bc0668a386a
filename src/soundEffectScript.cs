using UnityEngine;

public class soundEffectScript : MonoBehaviour
{
    public AudioSource audioEffect;
    public AudioClip click;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Any trigger that is not the player plays the clip. Player contact only logs.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other) 
    {
        //controls if player interacts with object or not
        if(other.tag == "Player")
        {
            Debug.Log("ouch");
        }
        else
        {
            audioEffect.PlayOneShot(click);
            Debug.Log("why");
        }
    }
}
