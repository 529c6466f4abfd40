// Stand-in for the Unity engine's UnityEngine.UI: Unity can't run here and is not rebuilt. The
// components keep what the game sets; the host (example/) shows it and clicks the buttons.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text { get; set; }
    }

    public class Image : Behaviour
    {
        public float fillAmount { get; set; } = 1;
    }

    public class Button : Behaviour
    {
        public bool interactable { get; set; } = true;
    }
}
