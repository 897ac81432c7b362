using UnityEngine;

/// <summary>
/// Config row for one ball type in one balloon-game level. StartLevel reads its count, its total HP
/// split across the balls, its release timing and its drops.
/// </summary>
public class mgBallLevel : GameConfigDataBase
{
	public string id;
	public int Level;
	/// <summary>
	/// FindNextBoss treats ballType 2 as a boss.
	/// </summary>
	public int ballType;
	public int ballCount;
	public int totalHp;
	public int birthTime;
	public int refreshTime;
	public int dropType;
	public int dropPercent;
	public int dropCount;
	public int ballChip;

	protected override string getFilePath()
	{
		return "mgBallLevel";
	}
}
