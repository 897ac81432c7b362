using UnityEngine;

/// <summary>
/// Config row for a build point item. MapCreator matches it by the object name Item plus id, copies
/// its interaction types, and uses itemType with itemTypeSec to choose the itemPay row.
/// </summary>
public class itemPro : GameConfigDataBase
{
	public string id;
	public int floorID;
	public int classID;
	public int itemType;
	public int itemTypeSec;
	public string itemNameNote;
	public string itemDesNote;
	public int itemName;
	public int itemDes;
	/// <summary>
	/// In GetLevelUpGold, buildPay is the cost of going from level 0 to level 1.
	/// </summary>
	public double buildPay;
	public string frontItem;
	public int buildBoxCount;
	public int maxLevel;
	public string colour1;
	public string colour2;
	public string colour3;
	public string effectsName;
	public int playerExType;
	public int npcExType;
	public int npcExtime;
	public int npcExCount;
	public int itemGoldType;
	public int updateGoldX;
	public int npcMakeGoldX;

	protected override string getFilePath()
	{
		return "itemPro";
	}
}
