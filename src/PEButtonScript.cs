/*
 * Partial MonoBehaviour that receives pointer enter and exit callbacks from the EventSystem; both
 * handlers have empty bodies here.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public partial class PEButtonScript : MonoBehaviour, IEventSystemHandler, IPointerEnterHandler, IPointerExitHandler
{
	public ButtonTypes ButtonType;

	private Button myButton;

	public void OnPointerEnter(PointerEventData eventData)
	{
	}

	public void OnPointerExit(PointerEventData eventData)
	{
	}
}
