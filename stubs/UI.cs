// Stand-in for the Unity engine's UI (UnityEngine.UI, UnityEngine.Events): buttons whose clicks run
// their listeners, images, texts and sliders holding what the scripts set; nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
}

namespace UnityEngine.UI
{
    public class Selectable : Behaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable
    {
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            readonly List<UnityAction> listeners = new List<UnityAction>();
            public void AddListener(UnityAction call) => listeners.Add(call);
            public void RemoveListener(UnityAction call) => listeners.Remove(call);
            public void Invoke() => Array.ForEach(listeners.ToArray(), l => l());
        }
    }

    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Image : Graphic
    {
        float fill = 1f;
        public Sprite sprite;
        public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0f, 1f); }
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Slider : Selectable
    {
        public float value;
    }
}
