// Stand-in for Unity's engine, written from what the game's scripts call: values, time, random
// numbers, saved progress, the camera, and the plain stand-ins for screen and speakers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public static class Time
    {
        public static float deltaTime => 1f / 60;
    }

    public static class Random
    {
        static readonly System.Random source = new System.Random();

        /// <summary>
        /// From min up to but not including max.
        /// </summary>
        public static int Range(int min, int max)
        {
            return source.Next(min, max);
        }

        /// <summary>
        /// From min to max, both included.
        /// </summary>
        public static float Range(float min, float max)
        {
            return min + (float)(source.Next() / (double)(int.MaxValue - 1)) * (max - min);
        }
    }

    public static class Application
    {
        public static void Quit()
        {
            Console.WriteLine("quit");
            Loop.quit = true;
        }
    }

    /// <summary>
    /// Kept in a plain file in the working folder, so that progress outlives a restart.
    /// </summary>
    public static class PlayerPrefs
    {
        const string SaveFile = "PlayerPrefs.txt";
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values
        {
            get
            {
                if (values == null)
                {
                    values = File.Exists(SaveFile)
                        ? File.ReadAllLines(SaveFile).Select(line => line.Split('=')).ToDictionary(kv => kv[0], kv => int.Parse(kv[1]))
                        : new Dictionary<string, int>();
                }
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue)
        {
            return Values.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        static void Save()
        {
            File.WriteAllLines(SaveFile, Values.Select(kv => kv.Key + "=" + kv.Value));
        }
    }

    /// <summary>
    /// An orthographic camera on a portrait phone's screen.
    /// </summary>
    public class Camera : Component
    {
        public int pixelWidth = 1080;
        public int pixelHeight = 1920;
        public float orthographicSize = 5;

        public static Camera main => FindObjectsOfType<Camera>().FirstOrDefault();

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float unitsPerPixel = 2 * orthographicSize / pixelHeight;
            Vector3 centre = transform.position;
            return new Vector3(centre.x + (position.x - pixelWidth / 2f) * unitsPerPixel, centre.y + (position.y - pixelHeight / 2f) * unitsPerPixel, centre.z + position.z);
        }
    }

    /// <summary>
    /// Nothing is drawn, so nothing is animated.
    /// </summary>
    public class Animator : Component
    {
        public void SetBool(string name, bool value)
        {
        }
    }

    public class AudioClip : Object
    {
    }

    /// <summary>
    /// The speaker: each sound played prints a line.
    /// </summary>
    public class AudioSource : Component
    {
        public AudioClip clip;

        public void Play()
        {
            Console.WriteLine(gameObject.name + " plays " + clip.name);
        }
    }
}
