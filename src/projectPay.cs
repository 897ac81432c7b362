using UnityEngine;

/// <summary>
/// Config row for a project at one level: pay id, gold, increase factor, search time and unlock
/// levels.
/// </summary>
public class projectPay : GameConfigDataBase
{
	public string id;
	public int payID;
	public int projectLevel;
	public double payGold;
	public int increaseFactor;
	public int searchTime;
	public string unlockLv;

	protected override string getFilePath()
	{
		return "projectPay";
	}
}
