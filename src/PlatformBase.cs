/*
 * Bounces anything landing on this platform from above by overwriting its vertical velocity with
 * JumpForce, then plays the jump sound.
 */
using UnityEngine;

public class PlatformBase : MonoBehaviour
{
    float JumpForce = 7f;

    void OnCollisionEnter2D(Collision2D other)
    {
        // Only contacts with zero or downward relative vertical velocity bounce, and the sound
        // plays even when the other collider has no Rigidbody2D.
        if (other.relativeVelocity.y <= 0)
        {
            Rigidbody2D hit = other.collider.GetComponent<Rigidbody2D>();
            if (hit != null)
            {
                Vector2 velocitas = hit.velocity;
                velocitas.y = JumpForce;
                hit.velocity = velocitas;
            }

            SoundManager PasangaaJumping = GameObject.Find("SoundManager").GetComponent<SoundManager>();
            PasangaaJumping.Jumping();
        }
    }
}
