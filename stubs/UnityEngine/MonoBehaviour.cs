// Stand-in for Unity's engine, written from what the game's scripts call: behaviours, their
// messages found by name, coroutines and Invoke, and the frame loop that drives them.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    [System.AttributeUsage(System.AttributeTargets.Field)]
    public class SerializeField : System.Attribute
    {
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awake, started;

        public void StartCoroutine(IEnumerator routine)
        {
            Loop.Resume(this, routine);
        }

        public void Invoke(string methodName, float time)
        {
            StartCoroutine(Later(methodName, time));
        }

        IEnumerator Later(string methodName, float time)
        {
            yield return new WaitForSeconds(time);
            Send(methodName, null);
        }

        /// <summary>
        /// Calls the message of that name whatever its access, as Unity does, if the script has one.
        /// </summary>
        internal void Send(string message, object arg)
        {
            MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
            {
                method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { arg });
            }
        }
    }

    /// <summary>
    /// One frame: Awake, Start, Update, physics, due coroutines, then what was destroyed goes.
    /// </summary>
    internal static class Loop
    {
        internal static double now;
        internal static bool quit;
        internal static readonly List<GameObject> doomed = new List<GameObject>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, double due)> waiting = new List<(MonoBehaviour, IEnumerator, double)>();

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                // Anything yielded other than WaitForSeconds waits one frame, even an IEnumerator,
                // which Unity runs as a nested coroutine.
                double wait = routine.Current is WaitForSeconds w ? w.seconds : Time.deltaTime;
                waiting.Add((owner, routine, now + wait));
            }
        }

        internal static void Frame()
        {
            foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour>())
            {
                if (!b.awake)
                {
                    b.awake = true;
                    b.Send("Awake", null);
                }
            }
            foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour>())
            {
                if (!b.started)
                {
                    b.started = true;
                    b.Send("Start", null);
                }
            }
            foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour>())
            {
                if (b.started)
                {
                    b.Send("Update", null);
                }
            }
            Physics2D.Step();
            foreach (var w in waiting.ToArray())
            {
                // Coroutines of an object set inactive go on running here, unlike Unity, which
                // stops them when the object is deactivated.
                if (w.due <= now + 1e-6)
                {
                    waiting.Remove(w);
                    Resume(w.owner, w.routine);
                }
            }
            foreach (GameObject o in doomed.ToArray())
            {
                Remove(o);
            }
            doomed.Clear();
            now += Time.deltaTime;
        }

        internal static void Remove(GameObject o)
        {
            if (GameObject.scene.Remove(o))
            {
                foreach (Component c in o.components)
                {
                    if (c is MonoBehaviour b && b.awake)
                    {
                        b.Send("OnDestroy", null);
                    }
                }
                waiting.RemoveAll(w => w.owner.gameObject == o);
            }
        }
    }
}
