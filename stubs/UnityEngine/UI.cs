// Stand-in for the Unity engine's UI module, not the module itself: the text and slider values the
// scripts read and write.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
        public int fontSize = 14;
    }

    public class Slider : Behaviour
    {
        public float value;
    }
}
