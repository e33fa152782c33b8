/*
 * Replaces the idle button look with a pressed look while a player stands on its trigger, and
 * shows moveBluck only while 1P is on it.
 */
using UnityEngine;

public class button : MonoBehaviour
{
    public GameObject idleButton, press1P, press2P, moveBluck;
    void Start()
    {
        moveBluck.SetActive(false);
        idleButton.SetActive(true);
        press1P.SetActive(false);
        press2P.SetActive(false);
    }

    void Update()
    {
        
    }

    private void OnTriggerStay2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "1P")
        {
            idleButton.SetActive(false);
            press1P.SetActive(true);
            press2P.SetActive(false);
            moveBluck.SetActive(true);
        }

        // 2P shows its own pressed look but leaves moveBluck as it is; if both players stand on
        // it, whichever stay callback runs last sets the look.
        if(collision.gameObject.tag == "2P")
        {
            idleButton.SetActive(false);
            press2P.SetActive(true);
            press1P.SetActive(false);
        }
    }
    
    private void OnTriggerExit2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "1P"
            || collision.gameObject.tag == "2P")
        {
            idleButton.SetActive(true);
            press1P.SetActive(false);
            press2P.SetActive(false);
            moveBluck.SetActive(false);
        }
    }
}
