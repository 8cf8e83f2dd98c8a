using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine's scene and saved progress are shared, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads the host's scenes as the program does, runs their frames and reads what they print.
/// </summary>
static class Play
{
    static StringWriter output = new StringWriter();

    public static string Output => output.ToString();

    public static void Load(string scene)
    {
        Scenes.Register();
        output = new StringWriter();
        Console.SetOut(output);
        SceneManager.LoadScene(scene);
        // The first frame builds the scene, the second wakes and starts it.
        Frames(2);
    }

    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            SceneManager.Step();
        }
    }

    public static T Find<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    public static void Tap(string button)
    {
        Find<Button>(button).onClick.Invoke();
    }

    public static Vector3 Camera => GameObject.Find("Main Camera").transform.position;

    /// <summary>
    /// A copy of a prefab under a name of its own, so that Find tells when it is gone.
    /// </summary>
    public static GameObject Spawn(GameObject prefab, string name, float x, float y)
    {
        GameObject copy = UnityEngine.Object.Instantiate(prefab, new Vector3(x, y, 0), Quaternion.identity);
        copy.name = name;
        return copy;
    }

    /// <summary>
    /// Puts the bird just above a box falling (or just below it rising) at vy, runs one frame
    /// and gives the bird's vertical velocity after it.
    /// </summary>
    public static float Touch(GameObject box, float vy)
    {
        GameObject bird = GameObject.Find("Bird");
        // One frame away first, so that the touch begins anew.
        bird.transform.position = new Vector3(-100, 0, 0);
        Frames(1);
        Vector3 at = box.transform.position;
        float gap = (box.GetComponent<BoxCollider2D>().size.y + bird.GetComponent<BoxCollider2D>().size.y) / 2 + 0.01f;
        bird.transform.position = new Vector3(at.x, at.y - Math.Sign(vy) * gap, 0);
        Rigidbody2D body = bird.GetComponent<Rigidbody2D>();
        body.velocity = new Vector2(0, vy);
        Frames(1);
        return body.velocity.y;
    }

    /// <summary>
    /// Moves the bird out of the way, where it falls without touching anything.
    /// </summary>
    public static void Park()
    {
        GameObject.Find("Bird").transform.position = new Vector3(-100, Camera.y, 0);
    }
}
