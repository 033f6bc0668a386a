/*
 * Serves as the target for menu buttons: each handler sets Animator bools or triggers that drive
 * the canvas transitions, and most also play a click. It also toggles two exposed AudioMixer
 * parameters for muting, loads level scenes asynchronously, and shows the game over and victory
 * panels when Boundary and GameController call goGameOver and goVictory.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;

public class UI_Animation : MonoBehaviour
{
    //Holds the method calls for UI Animation for linked buttons

    public Animator CanvasAnimation;
    public AudioSource audioSource;
    public AudioSource audioGameOver;
    public AudioSource audioButton;
    public AudioClip click;
    public AudioMixer audioMix;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void musicMute()
    {
        float muteMusic;
        audioMix.GetFloat("MyExposedParam", out muteMusic);
        // Any value other than 0 counts as muted, and clearing returns the parameter to the
        // mixer's own value; a value of 0 is set to -80 dB, the mixer's floor. A parameter whose
        // own value is not 0 is cleared on the first call rather than muted.
        if (muteMusic != 0.0f)
        {
            audioMix.ClearFloat("MyExposedParam");
            Debug.Log(muteMusic);
            return;
        }
        else
        {
            audioMix.SetFloat("MyExposedParam", -80.0f);
        }
    }

    public void sfxMute()
    {
        float muteSFX;
        // Same toggle as musicMute, applied to the second exposed parameter.
        audioMix.GetFloat("MyExposedParam 1", out muteSFX);
        if (muteSFX != 0.0f)
        {
            audioMix.ClearFloat("MyExposedParam 1");
            Debug.Log(muteSFX);
            return;
        }
        else
        {
            audioMix.SetFloat("MyExposedParam 1", -80.0f);
        }
    }

    public void SettingsMenu()
    {
        CanvasAnimation.SetBool("isSettings", true);
        audioButton.PlayOneShot(click);
    }

    public void SettingsBack()
    {
        // Back fires the trigger and also clears both submenu bools, so it returns from either
        // settings or level select.
        CanvasAnimation.SetTrigger("isSettingsBack");
        CanvasAnimation.SetBool("isSettings", false);
        CanvasAnimation.SetBool("isLevelSelect", false);
        audioButton.PlayOneShot(click);
    }

    public void QuitGame()
    {
        CanvasAnimation.SetTrigger("isQuit");
        Debug.Log("Game Quit");
        audioButton.PlayOneShot(click);
        // Application.Quit has no effect in the Editor, so only the trigger and the log show
        // there.
        Application.Quit();
    }

    public void PlayGame()
    {
        CanvasAnimation.SetBool("isPlay", true);
        Debug.Log("Game Play");

    }

    public void MainMenu()
    {
        CanvasAnimation.SetBool("isMainMenu", true);
        CanvasAnimation.SetBool("isPlay", false);

        CanvasAnimation.SetBool("HowTo", false);
        audioButton.PlayOneShot(click);
    }

    public void SettingsPlay()
    {
        CanvasAnimation.SetBool("isMainMenu", false);
        CanvasAnimation.SetBool("isPlay", true);
        audioButton.PlayOneShot(click);
    }

    public void HowToMenu()
    {
        CanvasAnimation.SetBool("HowTo", true);
        audioButton.PlayOneShot(click);
    }

    public void LevelSelect()
    {
        CanvasAnimation.SetBool("isLevelSelect", true);
        audioButton.PlayOneShot(click);
    }

    public void ForestUI()
    {
        audioButton.PlayOneShot(click);
        StartCoroutine(LoadDesignatedScene("BambooUI"));
    }
    public void DesertUIScene()
    {
        audioButton.PlayOneShot(click);
        StartCoroutine(LoadDesignatedScene("DesertUI"));
    }
    public void IceUIScene()
    {
        audioButton.PlayOneShot(click);
        StartCoroutine(LoadDesignatedScene("IcebergUI"));
    }

    public void goGameOver()
    {
        CanvasAnimation.SetBool("isGameOver", true);
        // These flip mute rather than set it, so the two sources swap states; a second call would
        // undo the first.
        audioSource.mute = !audioSource.mute;
        audioGameOver.mute = !audioGameOver.mute;
    }

    public void goVictory()
    {
        CanvasAnimation.SetBool("isVictory", true);

    }

    IEnumerator LoadDesignatedScene(string sceneName)
    {
        //Loading the selected scene
        SceneManager.LoadSceneAsync(sceneName);
        Debug.Log(this.name);

        // LoadSceneAsync starts loading right away; this wait only delays the end of the
        // coroutine.
        yield return new WaitForSeconds(0.25f);
    }
}
