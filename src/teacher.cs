using UnityEngine;

/// <summary>
/// Config row for one floor, class and teacher level. MapCreator adds its starLevel to the
/// classroom's stars.
/// </summary>
public class teacher : GameConfigDataBase
{
	public string id;
	public int floorID;
	public int classID;
	public int teacherLevel;
	public double payGold;
	public int starLevel;
	public double MakeGoldBonus;
	public int maxEconomyLv;

	protected override string getFilePath()
	{
		return "teacher";
	}
}
