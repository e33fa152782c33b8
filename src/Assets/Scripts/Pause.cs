/*
 * Escape toggles Time.timeScale between 0, which halts time-scaled updates and physics, and 1,
 * with pauseOn recording which. offPause resumes only when paused, so calling it while running
 * changes nothing.
 */
using UnityEngine;

public class Pause : MonoBehaviour
{
    public bool pauseOn;
    void Start()
    {
        pauseOn = false;
    }

    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            if(!pauseOn)
            {
                Debug.Log("pause");
                Time.timeScale = 0.0f;
                pauseOn = true;
            }
            else
            {
                Debug.Log("pause");
                Time.timeScale = 1.0f;
                pauseOn = false;
            }
        }
    }

    public void offPause()
    {
        if(pauseOn)
        {
            Debug.Log("pause");
            Time.timeScale = 1.0f;
            pauseOn = false;
        }
    }
}
