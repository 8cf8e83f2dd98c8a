/*
 * Bounces anything that lands on this object: when a 2D collision has zero or negative relative y
 * velocity, it sets the other body's vertical velocity to JumpForce.
 */
using UnityEngine;

public class LoadJumping : MonoBehaviour
{
    [SerializeField]
    private float JumpForce = 5;
    private void OnCollisionEnter2D(Collision2D other)
    {
        if(other.relativeVelocity.y <=0)
        {
            Rigidbody2D rb = other.collider.GetComponent<Rigidbody2D>();
            if(rb != null)
            {
                Vector2 Velocity = rb.velocity;
                Velocity.y = JumpForce;
                rb.velocity = Velocity;
            }
        }
    }
}
