using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A hazard that is launched once toward the centre and is removed on its first collision.
/// </summary>
public class Snowball : MonoBehaviour
{
    private Vector2 force;
    public float xForce;
    public float yForce;

    public AudioSource hazardSound;
    public AudioClip ouchSound;
    private bool didOnce;
    private Rigidbody2D rb;
    // Start is called before the first frame update
    void Start()
    {
        
        //Gives the force acting upon the snowball
        force = new Vector2(xForce + Random.value*50,yForce + Random.value*50);
        rb = GetComponent<Rigidbody2D>();
        didOnce = false;
        
        hazardSound = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {    
        //if conditional to determine in which direction the snowball should be moving, towards negative or positive x coordinates
        if(!didOnce)
        {
            // A spawn left of x=0 pushes toward +x. Otherwise x is re-rolled and negated so the
            // snowball travels toward -x.
            if(transform.position.x<0)
            {
            rb.AddForce(force);
            }
            else
            {
            force.Set(-(xForce + Random.value*50),yForce +Random.value*50);
            rb.AddForce(force);
            }
            // The force is applied only once, so it acts as a launch impulse rather than
            // continuous thrust.
            didOnce = true;
        }
        
    }
    

    private void OnCollisionEnter2D(Collision2D other) 
    {
        if(other.gameObject.tag == "Player")
        {
            hazardSound.Play();
            Debug.Log("Snowball Hits");
            // The 0.25 s delay lets the hit sound start playing before the object and its
            // AudioSource are destroyed.
            StartCoroutine(WaitDestroy(gameObject));
        }
        else
        {
            Destroy(gameObject);
        }
    }
    
    private IEnumerator WaitDestroy(GameObject gmObj)
    {
        yield return new WaitForSeconds(.25f);
        Destroy(gmObj);
    }
}
