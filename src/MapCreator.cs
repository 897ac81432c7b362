/*
 * A build point inside a classroom. It finds its itemPro row by object name, reads its level from
 * the classroom save, and derives from itemPay its stars, gold per second and the cost of reaching
 * the next star. Start runs createBuild once while state is 0. Init recalculates everything,
 * including the whole classroom's star total, and restarts the repeating income invoke. AddLevel,
 * AddTeacherLevel and UpStar all end by running Init again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class MapCreator : MonoBehaviour
{
	/// <summary>
	/// 0 until createBuild has run, then 1.
	/// </summary>
	public int state;

	public float AddGoldTime;

	public bool IsLearn;

	private float successTime;

	private float failTime;

	/// <summary>
	/// Gold added up by this point's income loop.
	/// </summary>
	private double Gold;

	/// <summary>
	/// Gold per second, equal to itemPay.npcMakeGold times Level.
	/// </summary>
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

	/// <summary>
	/// Level divided by starLevel.
	/// </summary>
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
	/// The string must match the method name that Init passes to InvokeRepeating.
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
		ClassroomAnim.SetActive(true);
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

	/// <summary>
	/// 建造点接上配置：楼层取自教室存档，物品是名字(Item+id)对应的 itemPro，然后按存档初始化
	/// </summary>
	private void createBuild()
	{
		state = 1;
		floor = ClassRoom.floor;
		// The object's name must be Item followed by the itemPro id; for example, Item12 matches
		// id 12.
		CurrItemPro = ConfigMgr.Instance._itemPro.Find(p => "Item" + p.id == name);
		itemType = CurrItemPro.itemType;
		playerExType = CurrItemPro.playerExType;
		npcExType = CurrItemPro.npcExType;
		npcExtime = CurrItemPro.npcExtime;
		// 讲台：recruitTeacher 的 lecternID 是这件物品，这里招聘和升级本教室的老师
		is_have_teacher = ConfigMgr.Instance._recruitTeacher.Exists(r => r.lecternID == CurrItemPro.id);
		// 每秒产出一次，和每秒收益一致
		AddGoldTime = 1;
		StartCoroutine(Init());
	}

	/// <summary>
	/// 按存档刷新等级、星级(itemPay/teacher)、产出和升星目标；建好的物品开始循环产出
	/// </summary>
	public IEnumerator Init()
	{
		itemPay pay = GetItemPay();
		DItem item;
		// An item missing from buildItemList counts as level 0, meaning not built.
		Level = ClassRoom.buildItemList.TryGetValue(CurrItemPro.id, out item) ? item.level : 0;
		MaxLevel = pay.LvLimit;
		// 每 starLevel 级一颗星
		CurrStar = Level / pay.starLevel;
		NpcMackGold = pay.npcMakeGold * Level;
		// 升到下一颗星的等级(不超过最高级)一共要花的金币
		UpStarTargetGold = 0;
		// Example: Level 23, starLevel 10 and MaxLevel 50 add GetLevelUpGold for levels 23 through
		// 29, the seven steps needed to reach 30.
		for (int lv = Level; lv < System.Math.Min((CurrStar + 1) * pay.starLevel, MaxLevel); lv++)
			UpStarTargetGold += GetLevelUpGold(lv);
		// 教室星级：各物品的星加上老师那一级的星
		int star = 0;
		// Each built item finds its own itemPay row from its stored type and id.
		foreach (DItem i in ClassRoom.buildItemList.Values)
			star += i.level / ConfigMgr.Instance._itemPay.Find(p => p.itemType == i.itemType && p.itemID == i.itemID).starLevel;
		if (ClassRoom.isHaveTeacher)
			star += ConfigMgr.Instance._teacher.Find(t => t.floorID == floor && t.classID == classRoom && t.teacherLevel == ClassRoom.teacherLv).starLevel;
		ClassRoom.CurrClassroomStar = star;
		// Cancelled first, so repeated Init calls do not stack invokes.
		StopLoopAddGold();
		// Income runs only for built items, and only while the save's CurrFloor is above 0.
		if (Level > 0 && dMap.CurrFloor > 0)
			InvokeRepeating("StartLoopAddGold", AddGoldTime, AddGoldTime);
		yield break;
	}

	/// <summary>
	/// 每 AddGoldTime 秒：这件物品按 itemPay 产的金币记进 Gold，教室上飘出数值
	/// </summary>
	private void StartLoopAddGold()
	{
		// Example: NpcMackGold 4 with AddGoldTime 1 adds 4 per tick.
		Gold += NpcMackGold * AddGoldTime;
		GetComponentInParent<ClassroomCtrl>().ShowAddGold(NpcMackGold * AddGoldTime);
	}

	/// <summary>
	/// 本建造点的 itemPay 行(itemPro 的 itemType/itemTypeSec)
	/// </summary>
	public itemPay GetItemPay()
	{
		return ConfigMgr.Instance._itemPay.Find(p => p.itemType == itemType && p.itemID == CurrItemPro.itemTypeSec);
	}

	/// <summary>
	/// 从 lv 升一级的花费：0 级是建造(buildPay)，之后每级 updateGold×等级
	/// </summary>
	public double GetLevelUpGold(int lv)
	{
		// Example: with updateGold 50, going from level 3 to level 4 costs 150.
		return lv == 0 ? CurrItemPro.buildPay : GetItemPay().updateGold * lv;
	}

	/// <summary>
	/// 建造或升级 add 级，记进教室存档，刷新本点和每秒收益
	/// </summary>
	public void AddLevel(int add)
	{
		DItem item;
		// The first build creates the save entry with this point's type and secondary type, the
		// same keys GetItemPay and Init use.
		if (!ClassRoom.buildItemList.TryGetValue(CurrItemPro.id, out item))
			ClassRoom.buildItemList[CurrItemPro.id] = item = new DItem() { itemType = itemType, itemID = CurrItemPro.itemTypeSec };
		item.level += add;
		ConfigMgr.Instance.AddQuestValue(2, add, CurrItemPro.id);
		// Init runs after the level changes, so stars, income and the star target match the new
		// level.
		StartCoroutine(Init());
		ConfigMgr.Instance.RefreshMoneyAdd();
		ConfigMgr.Instance.CheckAchievement();
	}

	/// <summary>
	/// 招聘或升级本教室的老师：升一级，记下这一级 teacher 行的经济加成，刷新星级和每秒收益
	/// </summary>
	public void AddTeacherLevel(double addGold)
	{
		// Each call raises teacherLv by exactly one, and addGold replaces the earlier bonus
		// instead of adding to it.
		ClassRoom.isHaveTeacher = true;
		ClassRoom.teacherLv++;
		ClassRoom.teacherAddGold = addGold;
		StartCoroutine(Init());
		ConfigMgr.Instance.RefreshMoneyAdd();
	}

	/// <summary>
	/// 升星：直接升到下一颗星的等级(金币由升星界面一次扣掉 UpStarTargetGold)
	/// </summary>
	public void UpStar()
	{
		// 讲台的星来自老师，不随物品升星
		if (!is_have_teacher)
			AddLevel(System.Math.Min((CurrStar + 1) * GetItemPay().starLevel, MaxLevel) - Level);
	}
}
