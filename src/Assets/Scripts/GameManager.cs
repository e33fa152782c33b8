/*
 * Manages a settings window and two audio toggles. Escape opens or closes setWin, with onSetWin
 * tracking which. OnOffBGM shows or hides bgmManager and swaps the bgm icon, while OnOffSound only
 * flips SoundOn and the sound icon. startGame, run from Start, resets to a closed window with both
 * toggles on.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    public string titleS;
    public GameObject setWin, bgmManager;
    public Image sound, bgm;
    public Sprite onSound, offSound, onBGM, offBGM;
    public bool SoundOn, BGMOn, onSetWin;
    void Start()
    {
        startGame();
    }

    void Update()
    {
        // Both branches read the same key; onSetWin decides whether this press opens or closes the
        // window.
        if(!onSetWin)
        {
            if(Input.GetKeyDown(KeyCode.Escape))
            {
                setWin.SetActive(true);
                onSetWin = true;
            }
        }
        else
        {
            if(Input.GetKeyDown(KeyCode.Escape))
            {
                setWin.SetActive(false);
                onSetWin = false;
            }
        }
    }

    public void startGame()
    {
        setWin.SetActive(false);
        bgmManager.SetActive(true);
        onSetWin = false;
        SoundOn = true;
        BGMOn = true;
        sound.sprite = onSound;
        bgm.sprite = onBGM;
    }

    /// <summary>
    /// Closes the window without Escape and keeps onSetWin in step, so the next Escape opens it
    /// again.
    /// </summary>
    public void offSetWin()
    {
        setWin.SetActive(false);
        onSetWin = false;
    }

    public void ChangeTitle()
    {
        SceneManager.LoadScene(titleS);
    }

    public void OnOffBGM()
    {
        if(BGMOn)
        {
            BGMOn = false;
            bgm.sprite = offBGM;
            bgmManager.SetActive(false);
        }
        else
        {
            BGMOn = true;
            bgm.sprite = onBGM;
            bgmManager.SetActive(true);
        }
    }

    public void OnOffSound()
    {
        if(SoundOn)
        {
            SoundOn = false;
            sound.sprite = offSound;
        }
        else
        {
            SoundOn = true;
            sound.sprite = onSound;
        }
    }       
}
