using UnityEngine;

/// <summary>
/// Config row for a balloon-game reward: name and description text, cost, reward type and count,
/// rewCh, rewEg and an icon.
/// </summary>
public class mgBallReward : GameConfigDataBase
{
	public int id;
	public string RewNameTemp;
	public string RewDesbTemp;
	public int RewName;
	public int RewDes;
	public double RewCostCount;
	public int rewType;
	public double rewCount;
	public int rewCh;
	public int rewEg;
	public string rewIcon;

	protected override string getFilePath()
	{
		return "mgBallReward";
	}
}
