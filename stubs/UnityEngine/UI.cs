// Stand-in for the Unity engine: the three UI components the scripts use.
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
    }

    public class InputField : MonoBehaviour
    {
        public string text = "";
        public Text textComponent;
    }

    public class Scrollbar : MonoBehaviour
    {
        public float value;
    }
}
