/*
 * Spins the object about its Y axis at 100 degrees per second, whatever the frame rate.
 */
using UnityEngine;

public class rotateItem : MonoBehaviour
{
    public Vector3 itemRotate;

    void Start()
    {
        itemRotate = new Vector3(0,100,0);
    }

    void Update()
    {
        transform.eulerAngles += itemRotate * Time.deltaTime;
    }
}
