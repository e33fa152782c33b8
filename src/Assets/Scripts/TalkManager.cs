/*
 * Shows a space-bar prompt while a 1P- or 2P-tagged collider is inside this trigger, and shows
 * talkWin only while Space is held. onTrigger gates input, onSpacebar says whether the next Space
 * press opens the window or the next release closes it, and startGame, run from Start, hides both
 * objects and clears the flags.
 */
using UnityEngine;

public class TalkManager : MonoBehaviour
{
    public GameObject spacebar, talkWin;
    public bool onSpacebar, onTalkWin, onTrigger;
    void Start()
    {
        startGame();
    }

    void Update()
    {
        if(onTrigger)
        {
            // The press opens the window and hides the prompt; the release handled in the other
            // branch reverses this, so the window stays up only while the key is down.
            if(onSpacebar)
            {
                if(Input.GetKeyDown(KeyCode.Space))
                {
                    talkWin.SetActive(true); 
                    onTalkWin = true;
                    onSpacebar = false;
                    spacebar.SetActive(false);
                }
            }
            else
            {
                if(Input.GetKeyUp(KeyCode.Space))
                {
                    talkWin.SetActive(false); 
                    onTalkWin = false;
                    onSpacebar = true;
                    spacebar.SetActive(true);
                }
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D collision) 
    {
        if(collision.gameObject.tag == "1P")
        {
            onSpacebar = true;
            spacebar.SetActive(true);
            onTrigger = true;
        }
        if(collision.gameObject.tag == "2P")
        {
            onSpacebar = true;
            spacebar.SetActive(true);
            onTrigger = true;
        }
    }

    /// <summary>
    /// Either player leaving clears everything, even if the other is still inside.
    /// </summary>
    private void OnTriggerExit2D(Collider2D collision) 
    {
        if(collision.gameObject.tag == "1P")
        {
            onSpacebar = false;
            spacebar.SetActive(false);
            talkWin.SetActive(false); 
            onTalkWin = false;
            onTrigger = false;
        }
        if(collision.gameObject.tag == "2P")
        {
            onSpacebar = false;
            spacebar.SetActive(false);
            talkWin.SetActive(false); 
            onTalkWin = false;
            onTrigger = false;
        }
    }

    public void startGame()
    {
        onSpacebar = false;
        onTalkWin = false;
        onTrigger = false;
        spacebar.SetActive(false);
        talkWin.SetActive(false);
    }

    public void offTalkWin()
    {
        talkWin.SetActive(false);
        onTalkWin = false;
    }
}
