using UnityEngine;

/// <summary>
/// Config row for a build item's economy: upgrade gold, gold made per level, levels per star, level
/// cap and count limit. MapCreator finds it by itemType and itemID.
/// </summary>
public class itemPay : GameConfigDataBase
{
	public string id;
	public int itemGoldType;
	public int itemLevel;
	public double updateGold;
	public double npcMakeGold;
	public int starLevel;
	public int tempA;
	public int itemType;
	public int itemID;
	public int floorID;
	public int roomID;
	public int LvLimit;
	public int countLimit;

	protected override string getFilePath()
	{
		return "itemPay";
	}
}
