using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class MapCreator : MonoBehaviour
{
	public int state;

	public float AddGoldTime;

	public bool IsLearn;

	private float successTime;

	private float failTime;

	private double Gold;

	private double NpcMackGold;

	private Animator animator;

	public GameObject child;

	private int NeedNum;

	private int CreateNum;

	private Transform expression;

	private Item_Progress_UICtrl ProgressUI;

	private string path;

	public Transform tips_pos;

	private Animator selfanimator;

	private int Level;

	private int CurrStar;

	private int MaxLevel;

	private int floor;

	public int npcExType;

	public int npcExtime;

	public int playerExType;

	public bool is_have_teacher;

	public Teacher teacher;

	public int classRoom;

	public bool is_have_plane;

	private GameObject student;

	private GameObject student1;

	private int multiple;

	private Mesh OldMesh;

	private Material[] Oldmaterials;

	public bool IsFire;

	private GameObject fireEffect;

	private GameObject Parent;

	private itemPro CurrItemPro;

	private int touchNum;

	private bool is_nav;

	private int itemType;

	public Transform FindingPoint;

	public AIBase aIBase;

	public int TalkSex;

	private int tempTimes;

	public DClassRoom ClassRoom;

	public DMap dMap;

	private int mAddCoinsTimes;

	private GameObject ClassroomAnim;

	public double UpStarTargetGold { get; set; }

	/// <summary>
	/// Only a MapCreator whose state is 0 at Start builds itself.
	/// </summary>
	private void Start()
	{
		if (state == 0)
		{
			createBuild();
		}
	}

	public int GetPlayItemType()
	{
		return playerExType;
	}

	public int GetItemType()
	{
		return itemType;
	}

	public itemPro GetItemPro()
	{
		return CurrItemPro;
	}

	public int GetLevel()
	{
		return Level;
	}

	public int GetBuildState()
	{
		return state;
	}

	/// <summary>
	/// Cancels the repeating StartLoopAddGold invoke by its name, so renaming that method breaks
	/// this call.
	/// </summary>
	public void StopLoopAddGold()
	{
		CancelInvoke("StartLoopAddGold");
	}

	private void SelectFloor()
	{
		Debug.Log("开始选择楼层");
	}

	public int GetCurrStar()
	{
		return CurrStar;
	}

	private void ShowClassroomAnim()
	{
		ClassroomAnim.SetActive(value: true);
	}

	public MapType CurrMapType;

	public List<MapCell> MapCells = new List<MapCell>();

	/// <summary>
	/// 楼层id
	/// </summary>
	public int Fid
	{
		get { return floor; }
	}

	/// <summary>
	/// 教室id
	/// </summary>
	public int Rid
	{
		get { return classRoom; }
	}

	private void createBuild()
	{
	}

	public IEnumerator Init()
	{
		yield break;
	}

	private void StartLoopAddGold()
	{
	}
}
