// Stand-in for Unity's UI, written from what the game's scripts call; the screen is the console:
// setting a Text's text prints a line.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        string value;

        public string text
        {
            get => value;
            set
            {
                this.value = value;
                Console.WriteLine(gameObject.name + ": " + value.Replace("\n", " "));
            }
        }
    }

    public class Button : Component
    {
        public bool interactable = true;
        public UnityEvent onClick = new UnityEvent();
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        UnityAction calls;

        public void AddListener(UnityAction call)
        {
            calls += call;
        }

        public void Invoke()
        {
            calls?.Invoke();
        }
    }
}
