/*
 * When a 2P-tagged collider enters, destroys redDoor and then this key.
 */
using UnityEngine;

public class redKey : MonoBehaviour
{
    public GameObject redDoor;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "2P")
        {
            Destroy(redDoor);
            Destroy(this.gameObject);
        }
    }
}
