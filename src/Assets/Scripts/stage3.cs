/*
 * Turns both stage2Camera and stage3Camera off at Start and sets stage3Gate as a trigger. Once
 * both a 1P-tagged and a 2P-tagged collider have left this trigger, in either order, it switches
 * from stage2Camera to stage3Camera. The flags stay set afterwards.
 */
using UnityEngine;

public class stage3 : MonoBehaviour
{
    public BoxCollider2D stage3Gate;
    public GameObject stage2Camera, stage3Camera;
    public bool move1P;
    public bool move2P;
    void Start()
    {
        move1P = false;
        move2P = false;
        stage3Gate.isTrigger = true;
        stage2Camera.SetActive(false);
        stage3Camera.SetActive(false);
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if(collision.gameObject.tag ==  "1P")
        {
            move1P = true;
            if(move1P && move2P)
            {
                stage2Camera.SetActive(false);
                stage3Camera.SetActive(true);
            }
        }
        if(collision.gameObject.tag ==  "2P")
        {
            move2P = true;
            if(move1P && move2P)
            {
                stage2Camera.SetActive(false);
                stage3Camera.SetActive(true);
            }
        }
    }
}
