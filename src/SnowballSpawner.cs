using UnityEngine;

/// <summary>
/// Repeatedly spawns a random hazard prefab at this object's position.
/// </summary>
public class SnowballSpawner : MonoBehaviour
{
    private Transform spawnTransform;
    public GameObject[] snw_Hazard_Arr = new GameObject[3];
    // Start is called before the first frame update
    void Start()
    {
        spawnTransform = transform;
        //Creates different components of time, similar to an enemy spawning every X seconds and coming in waves
        InvokeRepeating("spawnSnowball", 5+Random.value*2, 2.5f+Random.value);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    //Spawns a random object from the array
    void spawnSnowball()
    {
        //Controls from an array of hazards
        Instantiate(snw_Hazard_Arr[Random.Range(0, 3)], spawnTransform.position, spawnTransform.rotation);
    }
}
