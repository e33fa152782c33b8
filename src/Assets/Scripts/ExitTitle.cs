/*
 * Loads the scene named in scene once both a 1P-tagged and a 2P-tagged collider have left this
 * trigger, in either order.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ExitTitle : MonoBehaviour
{
    public string scene;
    public bool move1P;
    public bool move2P;
    void Start()
    {
        move1P = false;
        move2P = false;
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if(collision.gameObject.tag ==  "1P")
        {
            move1P = true;
            // Neither flag is cleared after Start, so a player who left earlier still counts when
            // the other leaves.
            if(move1P && move2P)
            {
                SceneManager.LoadScene(scene);
            }
        }
        if(collision.gameObject.tag ==  "2P")
        {
            move2P = true;
            if(move1P && move2P)
            {
                SceneManager.LoadScene(scene);
            }
        }
    }
}
