using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    /// <summary>
    /// Platforms further than this below the camera score and go; the screen shows 5 below it.
    /// </summary>
    public float PointUP = 6f;
    Transform bird;

    void Start()
    {
        bird = GameObject.Find("Bird").GetComponent<Transform>();
    }

    void Update()
    {
        // The camera only rises with the bird, so what it leaves behind falls off the screen.
        if (bird != null && bird.position.y > transform.position.y)
        {
            transform.position = new Vector3(transform.position.x, bird.position.y, transform.position.z);
        }
    }
}
