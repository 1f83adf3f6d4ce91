/*
 * Spins the object 5 degrees about its local z axis every frame.
 */
using UnityEngine;

public class bulletRotate : MonoBehaviour
{

    private float speed;
    void Start()
    {
        speed = 0f;
    }
    void Update()
    {
        transform.Rotate(0, 0, speed + 5f);
    }

}
