/*
 * Starts with text and the egg hidden; when a 2P-tagged collider enters, shows both and destroys
 * this pickup, so it fires once.
 */
using UnityEngine;

public class getGoldenEgg : MonoBehaviour
{
    public GameObject text, goldneEgg;
    
    void Start()
    {
        text.SetActive(false);
        goldneEgg.SetActive(false);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "2P")
        {
            text.SetActive(true);
            goldneEgg.SetActive(true);
            Destroy(this.gameObject);
        }
    }
}
