using UnityEngine;

/// <summary>
/// Config row for hiring a teacher. MapCreator marks a build point as a lectern when lecternID
/// equals its itemPro id.
/// </summary>
public class recruitTeacher : GameConfigDataBase
{
	public string id;
	public string lecternID;
	public string classNameNote;
	public int className;
	public double payGold;

	protected override string getFilePath()
	{
		return "recruitTeacher";
	}
}
