using UnityEngine;

/// <summary>
/// Config row keyed by floor, class and teacher level, with pay gold, maximum gold made, speed and
/// type fields.
/// </summary>
public class mgRating : GameConfigDataBase
{
	public string id;
	public int floorID;
	public int classID;
	public int teacherLevel;
	public double payGold;
	public double maxMakeGold;
	public int speed;
	public int type;
	public int modeType;
	public int roleType;

	protected override string getFilePath()
	{
		return "mgRating";
	}
}
