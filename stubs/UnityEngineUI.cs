// Stand-in for Unity's UI (UnityEngine.UI) and scene management (UnityEngine.SceneManagement):
// the UI components as plain MonoBehaviours that keep their values within range.
namespace UnityEngine.UI
{
    public class Slider : MonoBehaviour
    {
        float current;
        public float minValue = 0, maxValue = 1;
        public float value { get => current; set => current = Mathf.Clamp(value, minValue, maxValue); }
    }

    public class Text : MonoBehaviour
    {
        public string text = "";
    }

    public class Image : MonoBehaviour
    {
        float fill = 1;
        public Sprite sprite;
        public Color color = Color.white;
        public float fillAmount { get => fill; set => fill = Mathf.Clamp(value, 0, 1); }
    }

    public class Button : MonoBehaviour
    {
        public bool interactable = true;
    }
}

namespace UnityEngine.SceneManagement
{
    // The scripts only name this namespace; scenes load through Application.LoadLevel.
    internal static class SceneManager { }
}
