// Stand-in for the Unity engine's UI components, not Unity's code: only the members that the
// scripts use.
namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Color color = new Color(1, 1, 1, 1);
        public float fillAmount = 1;
    }

    public class Text : Component
    {
        public string text = "";
    }

    public class Button : Component
    {
        public bool interactable = true;
    }
}
