using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part of starting the game: loads the scenes, runs the frames, and takes one
/// step a second of game time, a scene to load or a button to tap.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        Scenes.Register();
        List<string> steps = new List<string>(args);
        int seconds = 20;
        int option = steps.IndexOf("--seconds");
        if (option >= 0)
        {
            seconds = int.Parse(steps[option + 1]);
            steps.RemoveRange(option, 2);
        }
        if (steps.Count == 0)
        {
            steps.Add("Loading");
        }

        float lastFall = 0;
        for (int frame = 0; frame <= (steps.Count - 1 + seconds) * 60; frame++)
        {
            if (frame % 60 == 0 && frame / 60 < steps.Count)
            {
                Take(steps[frame / 60]);
            }
            if (!SceneManager.Step())
            {
                return;
            }

            // The screen would show the bird: the console tells each bounce.
            GameObject bird = GameObject.Find("Bird");
            Rigidbody2D body = bird == null ? null : bird.GetComponent<Rigidbody2D>();
            if (body != null)
            {
                if (lastFall < 0 && body.velocity.y > 0)
                {
                    Console.WriteLine("Bird bounces at y " + bird.transform.position.y.ToString("0.00"));
                }
                lastFall = body.velocity.y;
            }
        }
    }

    static void Take(string step)
    {
        if (Scenes.All.ContainsKey(step))
        {
            SceneManager.LoadScene(step);
            return;
        }
        GameObject found = GameObject.Find(step);
        Button button = found == null ? null : found.GetComponent<Button>();
        if (button != null && button.interactable)
        {
            button.onClick.Invoke();
        }
        else
        {
            Console.WriteLine(step + " could not be tapped");
        }
    }
}
