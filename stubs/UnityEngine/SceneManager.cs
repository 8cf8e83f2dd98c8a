// Stand-in for Unity's scene loading, written from what the game's scripts call. Register and
// Step are the stand-in's own: a host registers a builder for each scene and runs the frames.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static string next;

        public static void Register(string sceneName, Action build)
        {
            builders[sceneName] = build;
        }

        /// <summary>
        /// At the end of the frame the loaded scene's objects go and the named scene is built.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            Console.WriteLine("scene " + sceneName);
            next = sceneName;
        }

        /// <summary>
        /// Runs one frame; false when Application.Quit was called since the last one.
        /// </summary>
        public static bool Step()
        {
            Loop.Frame();
            if (next != null)
            {
                foreach (GameObject o in GameObject.scene.ToArray())
                {
                    Loop.Remove(o);
                }
                string building = next;
                next = null;
                builders[building]();
            }
            bool going = !Loop.quit;
            Loop.quit = false;
            return going;
        }
    }
}
