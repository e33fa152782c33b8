/*
 * Starts with text and the egg hidden; when a 2P-tagged collider enters, shows both and destroys
 * this pickup, so it fires once.
 */
using UnityEngine;

public class getGreenEgg : MonoBehaviour
{
    public GameObject text, greenEgg;
    void Start()
    {
        text.SetActive(false);
        greenEgg.SetActive(false);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "2P")
        {
            text.SetActive(true);
            greenEgg.SetActive(true);
            Destroy(this.gameObject);
        }
    }
}
