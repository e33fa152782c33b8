/*
 * Mirrors the held state of eight keys onto eight UI images every frame: W, S, A, D and the four
 * arrow keys each map to one image, which is gray while its key is held and white otherwise. Each
 * pass sets the color of every image, so nothing carries over between frames.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColorManager : MonoBehaviour
{
    /// <summary>
    /// Each must carry an Image component; gameObject1 to gameObject4 follow W, S, A and D, and
    /// gameObject5 to gameObject8 follow Up, Down, Left and Right.
    /// </summary>
    public GameObject gameObject1, gameObject2, gameObject3, gameObject4, gameObject5, gameObject6, gameObject7, gameObject8;
    void Start()
    {
    }

    void Update()
    {
        // Held keys are painted gray first.
        if(Input.GetKey(KeyCode.W))
        {
            gameObject1.GetComponent<Image>().color = Color.gray;
        }
        if(Input.GetKey(KeyCode.S))
        {
            gameObject2.GetComponent<Image>().color = Color.gray;
        }
        if(Input.GetKey(KeyCode.A))
        {
            gameObject3.GetComponent<Image>().color = Color.gray;
        }
        if(Input.GetKey(KeyCode.D))
        {
            gameObject4.GetComponent<Image>().color = Color.gray;
        }
        if(Input.GetKey(KeyCode.UpArrow))
        {
            gameObject5.GetComponent<Image>().color = Color.gray;
        }
        if(Input.GetKey(KeyCode.DownArrow))
        {
            gameObject6.GetComponent<Image>().color = Color.gray;
        }
        if(Input.GetKey(KeyCode.LeftArrow))
        {
            gameObject7.GetComponent<Image>().color = Color.gray;
        }
        if(Input.GetKey(KeyCode.RightArrow))
        {
            gameObject8.GetComponent<Image>().color = Color.gray;
        }

        // The negated checks cover exactly the keys not held, so each image ends the frame with
        // one of the two colors.
        if(!Input.GetKey(KeyCode.W))
        {
            gameObject1.GetComponent<Image>().color = Color.white;
        }
        if(!Input.GetKey(KeyCode.S))
        {
            gameObject2.GetComponent<Image>().color = Color.white;
        }
        if(!Input.GetKey(KeyCode.A))
        {
            gameObject3.GetComponent<Image>().color = Color.white;
        }
        if(!Input.GetKey(KeyCode.D))
        {
            gameObject4.GetComponent<Image>().color = Color.white;
        }
        if(!Input.GetKey(KeyCode.UpArrow))
        {
            gameObject5.GetComponent<Image>().color = Color.white;
        }
        if(!Input.GetKey(KeyCode.DownArrow))
        {
            gameObject6.GetComponent<Image>().color = Color.white;
        }
        if(!Input.GetKey(KeyCode.LeftArrow))
        {
            gameObject7.GetComponent<Image>().color = Color.white;
        }
        if(!Input.GetKey(KeyCode.RightArrow))
        {
            gameObject8.GetComponent<Image>().color = Color.white;
        }
    }
}
