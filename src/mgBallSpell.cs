using UnityEngine;

/// <summary>
/// Config row for one attack level: item and gold cost, with spell1 used as the normal attack and
/// spell2 as the special attack in RefreshAtt.
/// </summary>
public class mgBallSpell : GameConfigDataBase
{
	public string id;
	public int itemcost;
	public double Goldcost;
	public int spell1;
	public int spell2;

	protected override string getFilePath()
	{
		return "mgBallSpell";
	}
}
