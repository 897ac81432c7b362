/*
 * Turns a pointer press on this object into a selection of its MapCreator in the main UI view.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 建造点的触摸区：按下就在主界面选中这个建造点
/// </summary>
public class MapCreatorTrigger : MonoBehaviour, IPointerDownHandler
{
	public void OnPointerDown(PointerEventData eventData)
	{
		// Expects a MapCreator on the same GameObject.
		UnitySingleton<UI_manager>.Instance.ShowUIView<MainUI_UICtrl>().SelectMapCreator(GetComponent<MapCreator>());
	}
}
