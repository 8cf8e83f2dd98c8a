// Stand-in for Unity's engine, written from what the game's scripts call: objects, their
// components, and the loaded scene that holds them.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// An active copy named after the original plus "(Clone)", with its tag, scale and copies of its components.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // The rotation argument is ignored and the copy is active even when the original is
            // not, unlike Unity, which applies the rotation and gives the clone the original's
            // active state.
            GameObject copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            copy.transform.position = position;
            copy.transform.localScale = original.transform.localScale;
            foreach (Component c in original.components)
            {
                if (!(c is Transform))
                {
                    copy.components.Add(c.Copy(copy));
                }
            }
            return copy;
        }

        /// <summary>
        /// Takes effect at the end of the frame.
        /// </summary>
        public static void Destroy(GameObject obj)
        {
            Loop.doomed.Add(obj);
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> found = new List<T>();
            foreach (GameObject o in GameObject.scene)
            {
                if (o.activeSelf)
                {
                    foreach (Component c in o.components)
                    {
                        if (c is T t)
                        {
                            found.Add(t);
                        }
                    }
                }
            }
            return found.ToArray();
        }
    }

    public class GameObject : Object
    {
        /// <summary>
        /// Every object of the loaded scene, prefabs (inactive objects) included.
        /// </summary>
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public readonly Transform transform;
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        public bool activeSelf => active;

        public void SetActive(bool value)
        {
            // No OnEnable or OnDisable is sent, unlike Unity, which sends them when an object's
            // active state changes.
            active = value;
        }

        /// <summary>
        /// Awake waits for the next frame's loop here, unlike Unity, which calls Awake inside
        /// AddComponent on an active object.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T t)
                {
                    return t;
                }
            }
            return default;
        }

        public static GameObject Find(string name)
        {
            return scene.Find(o => o.active && o.name == name);
        }

        /// <summary>
        /// Sends a message to the behaviours of this object that have started.
        /// </summary>
        internal void Send(string message, object arg)
        {
            foreach (Component c in components.ToArray())
            {
                if (c is MonoBehaviour b && b.started)
                {
                    b.Send(message, arg);
                }
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal Component Copy(GameObject owner)
        {
            Component c = (Component)MemberwiseClone();
            c.gameObject = owner;
            if (c is MonoBehaviour b)
            {
                b.awake = b.started = false;
            }
            return c;
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public void Translate(float x, float y, float z)
        {
            position = new Vector3(position.x + x, position.y + y, position.z + z);
        }
    }
}
