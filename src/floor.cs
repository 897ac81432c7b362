/*
 * Config row for a floor: unlock gold and unlock level, student, pro and drone requirements, star
 * and teacher-star limits, and the list of buildings.
 */
using System.Collections.Generic;
using UnityEngine;

public class floor : GameConfigDataBase
{
	public string id;
	public double unlockGold;
	public int unlockLevel;
	public int requireStudent;
	public double requirePro;
	public int starPer;
	public int requireDrones;
	public int floorID;
	public int teacherStarLimit;
	public List<building> building;

	/// <summary>
	/// 本层能建的物品总数(building 列的数量上限之和)
	/// </summary>
	public int GetBuildMax()
	{
		int max = 0;
		// Example: three building rows with limits 2, 3 and 5 give 10.
		foreach (building b in building)
			max += b.countLimit;
		return max;
	}

	protected override string getFilePath()
	{
		return "floor";
	}
}
