// Stand-in for Unity's UI package (UnityEngine.UI) and TextMeshPro (TMPro): the fields the scripts
// set and read; nothing is drawn.
using UnityEngine;

namespace UnityEngine.UI
{
    public class Slider : Behaviour
    {
        float held;

        /// <summary>Held within 0..1, as Unity holds a slider within its range.</summary>
        public float value
        {
            get => held;
            set => held = Mathf.Clamp01(value);
        }
    }

    public class Text : Behaviour
    {
        public string text;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }

    public class Image : Behaviour { }
}

namespace TMPro
{
    public class TextMeshProUGUI : Behaviour
    {
        public string text;
    }
}
