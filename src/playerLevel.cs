using UnityEngine;

/// <summary>
/// Config row for a player level: XP needed, conValue and lvRate.
/// </summary>
public class playerLevel : GameConfigDataBase
{
	public string id;
	public int levelXp;
	public int conValue;
	public int lvRate;

	protected override string getFilePath()
	{
		return "playerLevel";
	}
}
