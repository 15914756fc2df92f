// Stand-in for Unity's UI and event system (UnityEngine.UI, UnityEngine.EventSystems): the members
// src/ calls; a change a player would see is printed.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        string _text = "";
        public FontStyle fontStyle;

        public string text
        {
            get => _text;
            set
            {
                if (value != _text) Host.Show("text " + gameObject.Path + ": " + value);
                _text = value;
            }
        }
    }

    public class Outline : Behaviour
    {
        public Color effectColor;
    }

    public class Image : Behaviour
    {
        Sprite _sprite;

        public Sprite sprite
        {
            get => _sprite;
            set { _sprite = value; Host.Show("sprite " + gameObject.Path + ": " + value?.name); }
        }
    }

    public class Button : Behaviour { }

    public class Scrollbar : Behaviour
    {
        public float value;
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        public static EventSystem current = new EventSystem();
        /// <summary>The button that the host last pressed.</summary>
        public GameObject currentSelectedGameObject;
    }
}
