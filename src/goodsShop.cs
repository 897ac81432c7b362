using UnityEngine;

/// <summary>
/// Config row for a shop entry: goods id, tag and sort order, type, name and description with
/// notes, icons and skin, the international flag, pay type and price, pbItem and a goodsPro number.
/// </summary>
public class goodsShop : GameConfigDataBase
{
	public string id;
	public int goodsID;
	public int tag;
	public int sort;
	public int goodsType;
	public string goodsNameNote;
	public string goodsDesNote;
	public string goodsName;
	public string goodsDes;
	public string littleIconName;
	public string iconName;
	public string skinName;
	public int international;
	public int payType;
	public string payGold;
	public string pbItem;
	public int goodsPro;

	protected override string getFilePath()
	{
		return "goodsShop";
	}
}
