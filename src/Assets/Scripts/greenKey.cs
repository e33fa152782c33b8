/*
 * When a 2P-tagged collider enters, destroys greenDoor and then this key object.
 */
using UnityEngine;

public class greenKey : MonoBehaviour
{
    public GameObject greenDoor;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "2P")
        {
            Destroy(greenDoor);
            Destroy(this.gameObject);
        }
    }
}
