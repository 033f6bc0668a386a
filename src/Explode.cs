/*
 * Tilts a rigidbody with player torque while GameController reports the playing state, and also
 * pushes it with growing random torque on a timer so it drifts unless corrected. Update reads
 * Fire1 and Fire2 each frame, idleForce runs through InvokeRepeating, and collisions with anything
 * not tagged Player play an impact sound.
 */
using UnityEngine;

public class Explode : MonoBehaviour
{
    public Rigidbody2D rb;
    
    public float torqForce = 0.2f;
    public float idleTorq = 1.5f;
    public float randRange = 2f;
    public GameController gameController;
    public AudioSource impactSource;

    private float torque;

    // Start is called before the first frame update
    void Start()
    {
        rb.GetComponent<Rigidbody2D>();
        InvokeRepeating("idleForce", 1f, 0.3f);
    }

    // Update is called once per frame
    void Update()
    {
        if(gameController.getCurrState()==GameController.GameState.playing)
        {
            // The quaternion z component is negative when the body is turned clockwise, so here
            // Fire1 pushes back by exactly torqForce while Fire2 adds a random push in the
            // direction of the tilt.
            if (transform.rotation.z < 0)
                {
                    if (Input.GetButtonDown("Fire1"))
                    {
                    
                        torque = torqForce;
                        rb.AddTorque(torque);
                        Debug.Log(torque);
                    }
                    else if (Input.GetButtonDown("Fire2"))
                    {
                        // With the defaults 0.2 and 2, a Random.value of 0.5 gives -0.2*(2*0.5) =
                        // -0.2, and the full range runs from 0 to -0.4.
                        torque = -torqForce * (randRange * Random.value);
                        rb.AddTorque(torque);
                        Debug.Log(torque);
                    }
                }
            else
                {

                    if (Input.GetButtonDown("Fire1"))
                    {
                        torque = torqForce * (randRange * Random.value);
                        rb.AddTorque(torque);
                        Debug.Log(torque);
                    }
                    else if (Input.GetButtonDown("Fire2"))
                    {
                    
                        torque = -torqForce;
                        rb.AddTorque(torque);
                        Debug.Log(torque);
                    }
                }   
        }              
    }

    //Function to act as an idle state for the car so the player needs to intervene if they wish to control the car
    void idleForce()
    {
        if(Random.value<.5)
        {
            rb.AddTorque(idleTorq * Random.value);
            
        }
        else
        {
            rb.AddTorque(-idleTorq * Random.value);
        }
        // The cap grows by 0.25 on each call, so after ten calls, about three seconds, it reaches
        // 4.0 from the default 1.5.
        idleTorq += .25f;
    }

    private void OnCollisionEnter2D(Collision2D other) {
        if(other.gameObject.tag != "Player")
        {
            impactSource.Play();
        }
    }
}
