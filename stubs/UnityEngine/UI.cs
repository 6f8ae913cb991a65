// Stand-in for Unity's UI package (UnityEngine.UI): the components' state, nothing drawn.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public RectTransform rectTransform => (RectTransform)transform;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1;
    }

    public class RawImage : Graphic
    {
        public Texture texture;
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable
    {
    }

    // A change of value, by the user or a script, runs the handlers that the scene wires.
    public class Toggle : Selectable
    {
        bool current;
        public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();

        public bool isOn
        {
            get => current;
            set
            {
                if (value != current)
                {
                    current = value;
                    onValueChanged.Invoke(current);
                }
            }
        }
    }

    public class Slider : Selectable
    {
        float current;
        public float minValue, maxValue = 1;
        public UnityEvent<float> onValueChanged = new UnityEvent<float>();

        public float value
        {
            get => current;
            set
            {
                float next = Math.Clamp(value, minValue, maxValue);
                if (next != current)
                {
                    current = next;
                    onValueChanged.Invoke(current);
                }
            }
        }
    }
}

namespace UnityEngine.Events
{
    public class UnityEvent<T0>
    {
        Action<T0> listeners;

        public void AddListener(Action<T0> call) => listeners += call;

        /// <summary>
        /// Unity's UnityEvent also runs listeners saved with the scene in the Inspector, but this
        /// stub has no such list and runs only those added by AddListener.
        /// </summary>
        public void Invoke(T0 arg0) => listeners?.Invoke(arg0);
    }
}
