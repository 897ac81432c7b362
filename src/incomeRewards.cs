using UnityEngine;

/// <summary>
/// Config row pairing an income amount needed with its reward.
/// </summary>
public class incomeRewards : GameConfigDataBase
{
	public int id;
	public double incomeNeeds;
	public double incomeReward;

	protected override string getFilePath()
	{
		return "incomeRewards";
	}
}
