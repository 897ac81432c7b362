using UnityEngine;

/// <summary>
/// Config row holding one string per language column, keyed by id, type and LanguageID.
/// </summary>
public class language : GameConfigDataBase
{
	public int id;
	public int type;
	public int LanguageID;
	public string zn;
	public string en;
	public string tw;
	public string kr;
	public string jp;
	public string ver;

	protected override string getFilePath()
	{
		return "language";
	}
}
