/*
 * Config row for a bullet; getFilePath names its BulletConfig table.
 */
using UnityEngine;

public class BulletConfig : GameConfigDataBase
{
	public string id;
	public string bulletName;
	public int killValue;
	public int speed;
	public int coinCost;

	protected override string getFilePath()
	{
		return "BulletConfig";
	}
}
