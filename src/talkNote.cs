using UnityEngine;

/// <summary>
/// Config row for a talk line: condition, object, state, expression, sound file, text and a begin
/// trigger.
/// </summary>
public class talkNote : GameConfigDataBase
{
	public int id;
	public int talkCond;
	public int talkObj;
	public int talkState;
	public string talkExpre;
	public int talkFile;
	public string talkTextNote;
	public int talkText;
	public string beginTrigger;

	protected override string getFilePath()
	{
		return "talkNote";
	}
}
