/*
 * Two public methods each load one fixed scene by name: scene or scene2.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadScene : MonoBehaviour
{
    public string scene;
    public string scene2;
    public void SceneChange()
    {
        SceneManager.LoadScene(scene);
    }

    public void SceneChange2()
    {
        SceneManager.LoadScene(scene2);
    }
}
