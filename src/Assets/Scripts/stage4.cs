/*
 * Turns both stage3Camera and stage4Camera off at Start and sets stage4Gate as a trigger. Once
 * both a 1P-tagged and a 2P-tagged collider have left this trigger, in either order, it switches
 * from stage3Camera to stage4Camera. The flags stay set afterwards.
 */
using UnityEngine;

public class stage4 : MonoBehaviour
{
    public BoxCollider2D stage4Gate;
    public GameObject stage3Camera, stage4Camera;
    public bool move1P;
    public bool move2P;
    void Start()
    {
        move1P = false;
        move2P = false;
        stage4Gate.isTrigger = true;
        stage3Camera.SetActive(false);
        stage4Camera.SetActive(false);
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if(collision.gameObject.tag ==  "1P")
        {
            move1P = true;
            if(move1P && move2P)
            {
                stage3Camera.SetActive(false);
                stage4Camera.SetActive(true);
            }
        }
        if(collision.gameObject.tag ==  "2P")
        {
            move2P = true;
            if(move1P && move2P)
            {
                stage3Camera.SetActive(false);
                stage4Camera.SetActive(true);
            }
        }
    }
}
