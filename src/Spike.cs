/*
 * When a body with a Rigidbody2D touches the spike with zero or downward relative vertical
 * velocity, it flags the Bird object as game over, spawns the death prefab at the Bird's position
 * with the colliding object's scale, plays the death sound and destroys the colliding object.
 */
using UnityEngine;

public class Spike : MonoBehaviour
{
    Vector3 flip;

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.relativeVelocity.y <= 0)
        {
            Rigidbody2D hit = collision.collider.GetComponent<Rigidbody2D>();
            if (hit != null)
            {
                // The scale is read before Destroy, and GameOver writes it onto BirdDiePrefab
                // itself before instantiating it.
                flip = collision.collider.gameObject.transform.localScale;
                GameOver();
                Destroy(collision.collider.gameObject);
            }
        }
    }

    void GameOver()
    {
        Transform posTransform = GameObject.Find("Bird").GetComponent<Transform>();
        Bird birdkasian = GameObject.Find("Bird").GetComponent<Bird>();
        SoundManager SuaraScript = GameObject.Find("SoundManager").GetComponent<SoundManager>();

        birdkasian.IsGameOver = true;
        birdkasian.BirdDiePrefab.transform.localScale = flip;
        Instantiate(birdkasian.BirdDiePrefab, posTransform.position, Quaternion.identity);
        SuaraScript.BirdDie_GameOver();
    }
}
