// Stand-in for TextMeshPro (TMPro): the text is kept; nothing is drawn.
namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Behaviour
    {
        public string text;
    }
}
