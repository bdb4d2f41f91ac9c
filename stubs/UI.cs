// Stand-in for Unity's UI (UnityEngine.UI): Image, Text and Button as plain behaviours that hold
// their values; nothing is drawn.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public float fillAmount;
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Button : Behaviour { }
}
