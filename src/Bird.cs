using UnityEngine;

public class Bird : MonoBehaviour
{
    /// <summary>
    /// Set by Spike just before it destroys the bird.
    /// </summary>
    public bool IsGameOver;
    public GameObject BirdDiePrefab;

    void OnDestroy()
    {
        // A bird killed by a spike ends the run: the game-over panel fills and lives, high score
        // and points are saved.
        if (IsGameOver)
        {
            Score score = GameObject.Find("ScoreManager").GetComponent<Score>();
            score.CheckHighScore();
        }
    }
}
