/*
 * Bounces a Player-tagged body that lands from above to a vertical speed of 7, plays the jump
 * sound and sometimes an extra platform sound; the SoundManager is found once in Start and reused
 * by every collision.
 */
using UnityEngine;

public class PlatformCase0 : MonoBehaviour
{
    SoundManager SuaraScript;

    float jumpforce = 7f;

    private void Start()
    {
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
                    // Integer Random.Range excludes its upper bound, so rn is 0 to 3 and the extra
                    // sound plays on about one landing in four.
                    int rn = Random.Range(0, 4);
                    if (rn == 0)
                    {
                        SuaraScript.Platform_SFX();
                    }
                }
            }
        }
    }
}
