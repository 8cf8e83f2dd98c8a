/*
 * Platform driven by Condition: 0 stays put, 1 sinks, 2 drifts right and 3 drifts left, each at 1
 * unit per second. SINE-tagged platforms pick a random sideways direction once near the camera,
 * and MOVEDOWN-tagged platforms start sinking after a downward landing. Bounce speed is 7.5, and
 * falling more than PointUP below the camera calls scoreadd and destroys the platform.
 */
using UnityEngine;

public class PlatformCase2 : MonoBehaviour
{
    int Condition;

    Transform kamera;
    SoundManager SuaraScript;
    CameraFollow KameraScript;
    bool OneTrigger;

    float jumpforce = 7.5f;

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
        if (Condition == 1)
        {
            transform.Translate(0, -1f * Time.deltaTime, 0);
        }

        if (Condition == 2)
        {
            transform.Translate(1f * Time.deltaTime, 0, 0);
        }

        if (Condition == 3)
        {
            transform.Translate(-1f * Time.deltaTime, 0, 0);
        }

        // Crossing 4 units left or right of the camera's x flips the drift direction, which also
        // turns a sinking platform into a sideways one.
        if (transform.position.x < kamera.position.x - 4f)
        {
            Condition = 2;
        }

        if (transform.position.x > kamera.position.x + 4f)
        {
            Condition = 3;
        }

        if (transform.position.y < kamera.position.y - KameraScript.PointUP)
        {
            Score score = GameObject.Find("ScoreManager").GetComponent<Score>();
            score.scoreadd();
            Destroy(gameObject);
        }

        if (transform.position.y < kamera.position.y + 3f && OneTrigger == false && gameObject.tag=="SINE")
        {
            OneTrigger = true;
            // Integer Random.Range(2, 4) yields 2 or 3, and OneTrigger limits this to a single
            // pick per platform.
            Condition = Random.Range(2, 4);
        }
    }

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

                if (gameObject.tag == "MOVEDOWN")
                {
                    Condition = 1;
                }
            }
        }
    }
}
