using System;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 指针监听：把按下/抬起/点击/拖动转给对应的回调
/// </summary>
public class Lister : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerClickHandler, IDragHandler
{
    public Action<PointerEventData> onDown;
    public Action<PointerEventData> onUp;
    public Action<PointerEventData> onClick;
    public Action<PointerEventData> onDrag;

    public void OnPointerDown(PointerEventData eventData)
    {
        if (onDown != null) onDown(eventData);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (onUp != null) onUp(eventData);
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (onClick != null) onClick(eventData);
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (onDrag != null) onDrag(eventData);
    }
}
