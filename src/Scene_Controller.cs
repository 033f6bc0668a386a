using UnityEngine;

/// <summary>
/// Empty component. Both lifecycle methods are blank, so attaching it has no effect at runtime.
/// </summary>
public class Scene_Controller : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
