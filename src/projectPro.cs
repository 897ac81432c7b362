using UnityEngine;

/// <summary>
/// Config row for a project on a floor: icon, name and intro text, type and function, a payID also
/// found on projectPay rows, a gold multiplier and a level cap.
/// </summary>
public class projectPro : GameConfigDataBase
{
	public string id;
	public int floorID;
	public string iconName;
	public string projectNameNote;
	public string projectIntNote;
	public int projectName;
	public int projectInt;
	public int type;
	public int projectFunction;
	public int payID;
	public double goldX;
	public int maxLevel;

	protected override string getFilePath()
	{
		return "projectPro";
	}
}
