using UnityEngine;

public class Boundary : MonoBehaviour
{
    public GameController gameController;
    public UI_Animation uiAnim;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Anything entering this trigger is destroyed. Only the player also ends the round by pausing
    /// and showing game over.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.gameObject.CompareTag("Player"))
        {
            // Pausing first sets the state to inMenu, so GameController stops the timer and
            // freezes time before the overlay appears.
            gameController.pauseGame();
            uiAnim.goGameOver();
        }
        // This runs for every collider, including the player's, so the boundary also clears away
        // stray hazards.
        Destroy(other.gameObject);
    }

    
}
