using UnityEngine;

/// <summary>
/// Config row for goods: two type/version pairs, goods type and needed value, lifetime, target
/// damage and FixProf.
/// </summary>
public class goodsPro : GameConfigDataBase
{
	public int id;
	public int type1;
	public int type1ver;
	public int type2;
	public int type2ver;
	public int GoodsType;
	public double GoodsNeedValue;
	public int lifeTime;
	public float targetDamage;
	public float FixProf;

	protected override string getFilePath()
	{
		return "goodsPro";
	}
}
