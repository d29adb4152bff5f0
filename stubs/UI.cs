/*
 * Stand-ins for Unity's UI and event-system types, with no renderer: Text keeps its text, Image
 * its sprite and its fill (clamped to 0..1, as the engine's is), Button its image.
 */
using System;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        float fill = 1;
        public Sprite sprite;
        public float fillAmount { get { return fill; } set { fill = Math.Clamp(value, 0, 1); } }
    }

    public class Button : Component
    {
        public Image image;
    }
}

namespace UnityEngine.EventSystems
{
    public class BaseEventData { }

    public class PointerEventData : BaseEventData { }
}
