// Stand-in for Unity's UI (UnityEngine.UI): images, texts and buttons keep their state; nothing is drawn.
using System;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
        public void SetNativeSize() { }
    }

    public class Text : Behaviour
    {
        public string text;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        // host: a player's click; it reaches onClick only while the button is interactable
        public void Click()
        {
            if (interactable) onClick.Invoke();
        }

        public class ButtonClickedEvent
        {
            Action listeners;
            public void AddListener(Action call) => listeners += call;
            public void Invoke() => listeners?.Invoke();
        }
    }
}
