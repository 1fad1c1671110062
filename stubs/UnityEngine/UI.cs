// Stand-in for Unity's UI (UnityEngine.UI): text, images and buttons that keep their state; the
// host calls a button's handler itself, as a click would.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public float fillAmount = 1f;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;

        // The button's graphic: the Image on the same object.
        public Image image => GetComponent<Image>();

        public bool IsInteractable() => interactable && enabled;
    }
}
