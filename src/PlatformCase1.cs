/*
 * Bouncing platform with a stronger jump speed of 10 that drifts sideways and scores when it
 * leaves the view below. Start caches the camera, its CameraFollow and the SoundManager, which
 * Update and the collision handler then use; landings work as in the other platform scripts.
 */
using UnityEngine;

public class PlatformCase1 : MonoBehaviour
{
    Transform kamera;
    SoundManager SuaraScript;
    CameraFollow KameraScript;

    float jumpforce = 10f;

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            if (collision.relativeVelocity.y <= 0)
            {
                Rigidbody2D hit = collision.collider.GetComponent<Rigidbody2D>();
                if (hit != null)
                {
                    Vector2 velocitas = hit.velocity;
                    velocitas.y = jumpforce;
                    hit.velocity = velocitas;

                    SuaraScript.Jumping();
                    int rn = Random.Range(0, 4);
                    if (rn == 0)
                    {
                        SuaraScript.Platform_SFX();
                    }
                }
            }
        }
    }

    // Use this for initialization
    void Start()
    {
        kamera = GameObject.Find("Main Camera").GetComponent<Transform>();
        KameraScript = GameObject.Find("Main Camera").GetComponent<CameraFollow>();
        SuaraScript = GameObject.Find("SoundManager").GetComponent<SoundManager>();
    }

    // Update is called once per frame
    void Update()
    {
        // Movement begins only once the platform is below the camera's y plus 2; with the camera
        // at y 10, platforms under y 12 start moving.
        if (transform.position.y < kamera.position.y + 2f)
        {
            // RED drifts right at 1 unit per second and is destroyed once more than 6 units right
            // of the camera; GREEN mirrors this to the left.
            if (gameObject.tag == "RED")
            {
                transform.Translate(1f * Time.deltaTime, 0, 0);
                if (transform.position.x > kamera.position.x + 6f)
                {
                    Destroy(gameObject);
                }
            }

            if (gameObject.tag == "GREEN")
            {
                transform.Translate(-1f * Time.deltaTime, 0, 0);
                if (transform.position.x < kamera.position.x - 6f)
                {
                    Destroy(gameObject);
                }
            }
        }

        // A platform more than PointUP below the camera calls scoreadd once, because it is
        // destroyed in the same step.
        if (transform.position.y < kamera.position.y - KameraScript.PointUP)
        {
            Score score = GameObject.Find("ScoreManager").GetComponent<Score>();
            score.scoreadd();
            Destroy(gameObject);
        }
    }
}
