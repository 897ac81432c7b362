/*
 * Config row giving a floor's drone count with its gold price and restExgold.
 */
using UnityEngine;

public class FDdrones : GameConfigDataBase
{
	public string id;
	public int floorID;
	public int dronesCount;
	public double payGold;
	public double restExgold;

	protected override string getFilePath()
	{
		return "FDdrones";
	}
}
