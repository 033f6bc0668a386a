using UnityEngine;

/// <summary>
/// Switches the rider's panic animation according to the platform tilt, and screams at non-iceberg
/// triggers.
/// </summary>
public class penguinController : MonoBehaviour
{
    //Controls specific state of animations
    public GameObject Platform;
    public AudioSource audioEffect;
    public AudioClip click;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        //checks if the platform rotates by a certain value to trigger prompt
        if(Platform.transform.localRotation.eulerAngles.z >= 15 && Platform.transform.localRotation.eulerAngles.z <= 345)
        {
            gameObject.GetComponent<Animator>().SetBool("isPanics", true);
        }
        else
        {
            gameObject.GetComponent<Animator>().SetBool("isPanics", false);
        }

    }

    //If statement to determine nothing interacts with an object that does not want to through rigidbody component,
    //else to play penguin scream
    void OnTriggerEnter2D(Collider2D other) 
    {
        // The Iceberg tag is excluded so the rider's own ground does not trigger the scream.
        if(other.tag == "Iceberg")
        {
            Debug.Log("iceberg");    
        }
        else
        {
            audioEffect.PlayOneShot(click);
            Debug.Log("help");
        }
    }
}
