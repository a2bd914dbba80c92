// Stand-in for Unity's UI and TextMeshPro (UnityEngine.UI: Text, Image, Slider; TMPro: TMP_Text):
// they hold their values, a changed text goes on the screen record under its object's name, and
// a slider calls its listeners when its value changes.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine
{
    /// <summary>The text that Text and TMP_Text share: a change goes on the screen record.</summary>
    public abstract class ScreenText : MonoBehaviour
    {
        string content = "";

        public string text
        {
            get { return content; }
            set
            {
                Engine.Record(this, name + ": " + content, name + ": " + value);
                content = value;
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : ScreenText
    {
        public Color color { get; set; } = new Color(1, 1, 1);
        public RectTransform rectTransform { get { return (RectTransform)transform; } }
    }

    public class Image : MonoBehaviour
    {
        public float fillAmount { get; set; } = 1f;
    }

    public class Slider : MonoBehaviour
    {
        float current;

        public SliderEvent onValueChanged { get; } = new SliderEvent();

        public float value
        {
            get { return current; }
            set
            {
                if (current != value)
                {
                    current = value;
                    onValueChanged.Invoke(value);
                }
            }
        }

        public class SliderEvent
        {
            readonly List<Action<float>> listeners = new List<Action<float>>();

            public void AddListener(Action<float> call) { listeners.Add(call); }
            internal void Invoke(float value) { listeners.ForEach(l => l(value)); }
        }
    }
}

namespace TMPro
{
    public class TMP_Text : ScreenText
    {
    }
}
