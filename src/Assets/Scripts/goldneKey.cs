/*
 * When a 2P-tagged collider enters, destroys goldneDoor and then this key object.
 */
using UnityEngine;

public class goldneKey : MonoBehaviour
{
    public GameObject goldneDoor;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "2P")
        {
            Destroy(goldneDoor);
            Destroy(this.gameObject);
        }
    }
}
