/*
 * Starts with text and the egg hidden; when a 2P-tagged collider enters, shows both and destroys
 * this pickup, so it fires once.
 */
using UnityEngine;

public class getRedEgg : MonoBehaviour
{
    public GameObject text, redEgg;
    void Start()
    {
        text.SetActive(false);
        redEgg.SetActive(false);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "2P")
        {
            text.SetActive(true);
            redEgg.SetActive(true);
            Destroy(this.gameObject);
        }
    }
}
