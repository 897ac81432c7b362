/*
 * Ties one classroom object to its save data. Start picks the floor's DMap and the room's
 * DClassRoom from floor and classId, so both must be set before Start runs. The classroom's
 * MapCreator build points call ShowAddGold to show income, and one popup is reused for all of it.
 */
using System.Collections.Generic;
using UnityEngine;

public class ClassroomCtrl : MonoBehaviour
{
	public MapCreator[] mapCreators;

	private Dictionary<string, MapCreator> mapCreatorDic;

	private DClassRoom CurrClassroom;

	public Animator[] StarAnims;

	public int floor;

	public int classId;

	private DMap currMap;

	private string currClassId;

	public GameObject Emp_ValuePos;

	private Item_ClassroomAdd_UICtrl Item_ClassroomAdd_UI;

	public double UpStarTargetGold { get; set; }

	public MapCreator[] GetMapLst()
	{
		return mapCreators;
	}

	public void SetClassCube()
	{
		CurrClassroom.isHaveCubeBuild = true;
	}

	public DClassRoom GetDClassRoom()
	{
		return CurrClassroom;
	}

	public string ReturnClassId()
	{
		return currClassId;
	}

	/// <summary>
	/// 楼层初始化给了 floor/classId 之后，接上本层和本教室的存档
	/// </summary>
	private void Start()
	{
		// floor is counted from 1, but the map list is indexed from 0.
		currMap = ConfigMgr.Instance._gdata.map[floor - 1];
		currClassId = classId.ToString();
		CurrClassroom = currMap.roomList[classId];
	}

	/// <summary>
	/// 建造点产出的金币在教室上飘出
	/// </summary>
	public void ShowAddGold(double gold)
	{
		// The popup is created the first time it is needed; after that it is only given new
		// values.
		if (Item_ClassroomAdd_UI == null)
			Item_ClassroomAdd_UI = Instantiate(Resources.Load<GameObject>("UI/Item_ClassroomAdd"), Emp_ValuePos.transform).GetComponent<Item_ClassroomAdd_UICtrl>();
		Item_ClassroomAdd_UI.SetValue(gold);
	}
}
