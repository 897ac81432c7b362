// Stand-in for Unity UI (com.unity.ugui): UnityEngine.UI components and UnityEngine.EventSystems. Nothing is drawn.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class Graphic : MonoBehaviour
    {
        public Color color { get; set; } = Color.white;
        public bool raycastTarget { get; set; } = true;
    }
    public abstract class MaskableGraphic : Graphic { }

    public class Text : MaskableGraphic
    {
        public string text { get; set; } = "";
        public int fontSize { get; set; } = 14;
    }

    public class Image : MaskableGraphic
    {
        float fill = 1f;
        /// <summary>Stand-in only: the game has set fillAmount (a progress bar), so the player prints it.</summary>
        public bool fillSet;
        public Sprite sprite { get; set; }
        public float fillAmount { get => fill; set { fill = Math.Clamp(value, 0f, 1f); fillSet = true; } }
    }

    public class Selectable : MonoBehaviour { public bool interactable { get; set; } = true; }

    public class Button : Selectable, IPointerClickHandler
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
        /// <summary>
        /// Unity's Button reacts only to the left mouse button; this stub ignores eventData.button,
        /// so a click with any button fires onClick.
        /// </summary>
        public void OnPointerClick(PointerEventData eventData) { if (isActiveAndEnabled && interactable) onClick.Invoke(); }
    }

    public class Slider : Selectable
    {
        float current;
        public float minValue { get; set; } = 0f;
        public float maxValue { get; set; } = 1f;
        public UnityEvent<float> onValueChanged { get; set; } = new UnityEvent<float>();
        public float value
        {
            get => current;
            set
            {
                float v = Math.Max(minValue, Math.Min(maxValue, value));
                if (v == current) return;
                current = v;
                onValueChanged.Invoke(v);
            }
        }
    }

    public class ScrollRect : MonoBehaviour
    {
        public RectTransform content { get; set; }
        public bool vertical { get; set; } = true;
        public bool horizontal { get; set; } = true;
        /// <summary>
        /// Only stored in this stub: setting it does not move content, unlike Unity's ScrollRect.
        /// </summary>
        public Vector2 normalizedPosition { get; set; }
    }

    public class GraphicRaycaster : MonoBehaviour { }
    public class Shadow : MonoBehaviour { }
    public class Outline : Shadow { }
    public abstract class LayoutGroup : MonoBehaviour { }
    public class VerticalLayoutGroup : LayoutGroup { }
    public class HorizontalLayoutGroup : LayoutGroup { }
    public class GridLayoutGroup : LayoutGroup { }
    public class ContentSizeFitter : MonoBehaviour { }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current { get; set; }
        void OnEnable() => current = this;
    }

    public class BaseEventData { public BaseEventData(EventSystem eventSystem) { } }

    public class PointerEventData : BaseEventData
    {
        public enum InputButton { Left, Right, Middle }
        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
        public Vector2 position { get; set; }
        public Vector2 pressPosition { get; set; }
        public Vector2 delta { get; set; }
        public InputButton button { get; set; }
    }

    public interface IEventSystemHandler { }
    public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
}
