// Stand-in for Unity's UI (UnityEngine.UI Text and Slider) and TextMesh Pro's label
// (TMPro.TextMeshProUGUI): nothing is drawn; each keeps what it would show.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
        public Color color;
    }

    public class Slider : Behaviour
    {
        public float value;
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Behaviour
    {
        public string text;
    }
}
