/*
 * Places the block at x 80.4 and moves it along x at 5 units per second, back and forth between
 * about 70 and 82.
 */
using UnityEngine;

public class moveBlock : MonoBehaviour
{
    public bool onLeft, onRight;

    void Start()
    {
        onLeft = false;
        onRight = true;

        this.gameObject.transform.position = new Vector3(80.4f,9.72f,0);
    }

    void Update()
    {
        // Past 82 the flags flip to leftward; below 70 the second check flips them back. From 80.4
        // the block reaches 82 in about 0.32 seconds.
        if(this.gameObject.transform.position.x <= 82.0f
            && onRight)
        {
            transform.Translate(Vector2.right * 5.0f * Time.deltaTime);
        }
        else
        {
            onRight =false;
            onLeft = true;
        }

        if(this.gameObject.transform.position.x >= 70.0f
            && onLeft)
        {
            transform.Translate(Vector2.left * 5.0f * Time.deltaTime);
        }
        else
        {
            onRight = true;
            onLeft = false;
        }
    }
}
