using UnityEngine;

/// <summary>
/// Config row for a game event: weight, type and target, reward type and amount, two buttons with
/// text ids and a multiplier on the second, an ad flag and a quest id.
/// </summary>
public class gameEvent : GameConfigDataBase
{
	public string id;
	public string eventNameNote;
	public int eventName;
	public int eventWeight;
	public int eventType;
	public int eventTarget;
	public string eventImg;
	public int eventRewType;
	public double eventRewCount;
	public string btnTextNote;
	public int btnText;
	public string btn2TextNote;
	public int btn2Text;
	public int btn2RewX;
	public int isAD;
	public int questID;

	protected override string getFilePath()
	{
		return "gameEvent";
	}
}
