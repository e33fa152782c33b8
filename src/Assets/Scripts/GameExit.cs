/*
 * Logs and then quits the application when gameExit is called.
 */
using UnityEngine;

public class GameExit : MonoBehaviour
{
    public void gameExit()
    {
        Debug.Log("Exit");
        Application.Quit();
    }
}
