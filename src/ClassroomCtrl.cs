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

	/// <summary>
	/// Gold target for the next star upgrade.
	/// </summary>
	public double UpStarTargetGold { get; set; }

	public MapCreator[] GetMapLst()
	{
		return mapCreators;
	}

	/// <summary>
	/// Marks the current classroom as having a cube build. CurrClassroom must already be set.
	/// </summary>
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
}
