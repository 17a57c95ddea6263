// Stand-in for UnityEngine.UI: Text, Image, Button and Slider, the parts of the UI that the views
// use. The player reads them to draw the screen and taps Buttons and moves Sliders.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable
    {
        public UnityEvent onClick = new UnityEvent();
    }

    public class Slider : Selectable
    {
        [SerializeField]
        private float m_Value;

        public UnityEvent<float> onValueChanged = new UnityEvent<float>();

        /// <summary>
        /// Kept within 0..1; a change raises onValueChanged.
        /// </summary>
        public float value
        {
            get { return m_Value; }
            set
            {
                float next = Mathf.Clamp01(value);
                if (next != m_Value)
                {
                    m_Value = next;
                    onValueChanged.Invoke(next);
                }
            }
        }
    }
}
