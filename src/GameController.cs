/*
 * Holds the level's game state and a countdown that wins the level when it reaches zero, and sets
 * Time.timeScale from that state every frame. Boundary calls pauseGame when the player leaves the
 * level, and Explode reads getCurrState so it accepts input only while the state is playing.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameController : MonoBehaviour
{
    //Variables for score
    public Text scoreText;

    //Variables for time
    public int timer;
    
    //Variables for Gamestate
    public enum GameState{playing,gameOver,victory,inMenu};
    public GameState currState;
    public UI_Animation uiAnim;

    private bool timeIt; 

    // Start is called before the first frame update
    void Start()
    {
        scoreText.text = timer.ToString();
        currState = GameState.inMenu;
        timeIt = true;
        // Only these two level scenes start already playing; any other scene stays in inMenu,
        // which freezes time until playGame is called.
        if(SceneManager.GetActiveScene() == SceneManager.GetSceneByName("BambooUI"))
        {
            currState = GameState.playing;
        }
        if(SceneManager.GetActiveScene() == SceneManager.GetSceneByName("DesertUI"))
        {
            currState = GameState.playing;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if(currState == GameState.inMenu)
        {
            Time.timeScale = 0f;
        }

        if(currState==GameState.playing)
        {
            Time.timeScale = 1f;
            // timeIt lets only one countdown coroutine wait at a time, so the timer drops once per
            // second; WaitForSeconds uses scaled time, so the count stops while timeScale is 0.
            if(timeIt)
            {
                StartCoroutine(controlTimer());
            }
            if(timer<=0)
            {
                timeIt = false;
                currState = GameState.victory;
            }
        }
        if(currState==GameState.victory)
        {
            Time.timeScale = 0f;
            uiAnim.goVictory();
        }
    }

    private IEnumerator controlTimer() {
        timeIt = false;
        yield return new WaitForSeconds(1f);
        timeIt = true;
        timer = timer - 1;
        scoreText.text = timer.ToString();


    }

    public void playGame()
    {
        currState = GameState.playing;
        Debug.Log("YOU SHOULD BE PLAYING");
    }

    public void pauseGame()
    {
        currState = GameState.inMenu;
        Debug.Log("YOU SHOULD BE PAWSED");
    }

    public GameState getCurrState()
    {
        return currState;
    }

    public void restart()
    {
        // Reloading by name rebuilds the scene, so timer and state come back to their inspector
        // and Start values.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        Debug.Log("Should be restarting");
    }
}
