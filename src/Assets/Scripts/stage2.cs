/*
 * Starts with stage1Camera on, stage2Camera off and stage2Gate set as a trigger. Once both a
 * 1P-tagged and a 2P-tagged collider have left this trigger, in either order, it swaps the two
 * cameras. The flags are not reset, so later exits repeat the same swap.
 */
using UnityEngine;

public class stage2 : MonoBehaviour
{
    public BoxCollider2D stage2Gate;
    public GameObject stage1Camera, stage2Camera;
    public bool move1P;
    public bool move2P;
    void Start()
    {
        move1P = false;
        move2P = false;
        stage2Gate.isTrigger = true;
        stage1Camera.SetActive(true);
        stage2Camera.SetActive(false);
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if(collision.gameObject.tag ==  "1P")
        {
            move1P = true;
            if(move1P && move2P)
            {
                stage1Camera.SetActive(false);
                stage2Camera.SetActive(true);
            }
        }
        if(collision.gameObject.tag ==  "2P")
        {
            move2P = true;
            if(move1P && move2P)
            {
                stage1Camera.SetActive(false);
                stage2Camera.SetActive(true);
            }
        }
    }
}
