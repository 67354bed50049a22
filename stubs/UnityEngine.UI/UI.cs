// Stand-in for uGUI (UnityEngine.UI, UnityEngine.EventSystems): plain holders of what the scripts set
// (text, colour, sprite, fill amount, input text). Nothing is drawn; the host prints them.
using UnityEngine.EventSystems;

namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour { }
}

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        public virtual Color color { get; set; } = Color.white;
        public RectTransform rectTransform { get { return transform as RectTransform; } }
    }

    public abstract class MaskableGraphic : Graphic { }

    public class Text : MaskableGraphic
    {
        public virtual string text { get; set; } = "";
    }

    public class Image : MaskableGraphic
    {
        public Sprite sprite { get; set; }
        public float fillAmount { get; set; } = 1f;
    }

    public class Selectable : UIBehaviour { }

    public class Button : Selectable { }

    public class InputField : Selectable
    {
        public string text { get; set; } = "";
    }
}
