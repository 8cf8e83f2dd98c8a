/*
 * Bouncing platform with a jump speed of 9, lowered to 7 in Start for objects named
 * PlatformCase3_D, PlatformCase3_C1 or PlatformCase3_C2; landings otherwise behave as in the other
 * platform scripts.
 */
using UnityEngine;

public class PlatformCase3 : MonoBehaviour
{
    SoundManager SuaraScript;

    float jumpforce = 9f;

    // Use this for initialization
    void Start()
    {
        // The check compares exact object names, so an instantiated copy, which Unity names with a
        // "(Clone)" suffix, keeps the speed of 9.
        if(gameObject.name == "PlatformCase3_D" || gameObject.name == "PlatformCase3_C1" || gameObject.name == "PlatformCase3_C2")
        {
            jumpforce = 7f;
        }
        SuaraScript = GameObject.Find("SoundManager").GetComponent<SoundManager>();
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
                    if(rn==0)
                    {
                        SuaraScript.Platform_SFX();
                    }
                }
            }
        }
    }
}
