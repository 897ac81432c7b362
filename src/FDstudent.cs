/*
 * Config row giving a floor's student count and its gold price.
 */
using UnityEngine;

public class FDstudent : GameConfigDataBase
{
	public string id;
	public int floorID;
	public int studentCount;
	public double payGold;

	protected override string getFilePath()
	{
		return "FDstudent";
	}
}
