/*
 * Keeps door active at Start, and when a 2P-tagged collider enters, destroys only this trigger
 * object and not door.
 */
using UnityEngine;

public class openDoor : MonoBehaviour
{
    public GameObject door;

    void Start()
    {
        door.SetActive(true);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "2P")
        {
            Destroy(this.gameObject);
        }
    }
}
