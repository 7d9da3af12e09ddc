// A stand-in for the Unity engine (not Unity's code): the UI, its pointer events and TextMeshPro.
// Each keeps what the scripts set, so that the host can read it back.
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public Material material;
        public bool raycastTarget = true;
    }

    public class Image : Graphic
    {
        public enum Type { Simple, Sliced, Tiled, Filled }
        public Sprite sprite;
        public Type type;
        public bool preserveAspect;
        float fill = 1;
        public float fillAmount { get { return fill; } set { fill = Mathf.Clamp(value, 0, 1); } }
    }

    public class Text : Graphic
    {
        public string text = string.Empty;
        public Font font;
        public FontStyle fontStyle;
        public int fontSize = 14;
        public void FontTextureChanged() { }
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
    }

    /// <summary>A button: a click (pointer down and up on it) calls what the scene wired to onClick.</summary>
    public class Button : Selectable, IPointerClickHandler
    {
        public readonly UnityEvent onClick = new UnityEvent();
        /// <summary>
        /// Any pointer button clicks here, and interactable and isActiveAndEnabled are the only
        /// checks; Unity's Button ignores a click that is not from the left button.
        /// </summary>
        public void OnPointerClick(PointerEventData eventData) { if (interactable && isActiveAndEnabled) onClick.Invoke(); }
    }

    public class Slider : Selectable
    {
        public float minValue, maxValue = 1;
        public readonly UnityEvent<float> onValueChanged = new UnityEvent<float>();
        float current;
        public float value
        {
            get { return current; }
            set { float old = current; current = Mathf.Clamp(value, minValue, maxValue); if (old != current) onValueChanged.Invoke(current); }
        }
    }

    public class Scrollbar : Selectable
    {
        float current;
        public float size = 0.2f;
        public float value { get { return current; } set { current = Mathf.Clamp(value, 0, 1); } }
    }

    public class Toggle : Selectable
    {
        public readonly UnityEvent<bool> onValueChanged = new UnityEvent<bool>();
        bool on;
        public bool isOn { get { return on; } set { if (on != value) { on = value; onValueChanged.Invoke(value); } } }
    }

    public class InputField : Selectable
    {
        public readonly UnityEvent<string> onValueChanged = new UnityEvent<string>();
        string current = string.Empty;
        public string text { get { return current; } set { if (current != value) { current = value ?? string.Empty; onValueChanged.Invoke(current); } } }
        public int caretPosition;
        public bool isFocused;
        /// <summary>
        /// Focus is set at once here, while Unity's InputField takes focus only on its next update
        /// after this call.
        /// </summary>
        public void ActivateInputField() { isFocused = true; }
    }

    public class CanvasScaler : Behaviour { }
}

namespace UnityEngine
{
    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }

    public class Canvas : Behaviour
    {
        public Camera worldCamera;
        public int sortingOrder;
        public string sortingLayerName = "Default";
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public enum InputButton { Left, Right, Middle }
        public Vector2 position;
        public InputButton button;
        public GameObject pointerEnter;
    }

    public interface IEventSystemHandler { }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
}

namespace TMPro
{
    using UnityEngine;

    public class TMP_Text : Behaviour
    {
        public string text = string.Empty;
        public Color color = Color.white;
        public float fontSize = 36;
        public int sortingOrder;
        /// <summary>
        /// In this stub faceColor reads and writes the same value as color, whereas TextMeshPro
        /// keeps the face colour apart from the vertex colour.
        /// </summary>
        public Color32 faceColor { get { return color; } set { color = value; } }
        public float alpha { get { return color.a; } set { color = new Color(color.r, color.g, color.b, value); } }
    }

    public class TextMeshPro : TMP_Text { }
    public class TextMeshProUGUI : TMP_Text { }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        readonly System.Collections.Generic.List<UnityAction> listeners = new System.Collections.Generic.List<UnityAction>();
        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void Invoke() { foreach (UnityAction call in listeners.ToArray()) call(); }
    }

    /// <summary>An event that the host wires as a scene would wire it in the inspector.</summary>
    public class UnityEvent<T0>
    {
        readonly System.Collections.Generic.List<UnityAction<T0>> listeners = new System.Collections.Generic.List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) { listeners.Add(call); }
        public void Invoke(T0 arg0) { foreach (UnityAction<T0> call in listeners.ToArray()) call(arg0); }
    }
}
