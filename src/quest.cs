using UnityEngine;

/// <summary>
/// Config row for a quest: floor, text, type and repeat flag, UI to open and select, required
/// count, pointing item and height, reward, next event and next quest, start and end dialogue ids,
/// and the systems it opens.
/// </summary>
public class quest : GameConfigDataBase
{
	public string id;
	public int floorID;
	public string questTextNote;
	public int questText;
	public int questType;
	public int isRepeat;
	public string UIType;
	public int UISelect;
	public int questReqCount;
	public string PointingItemID;
	public int PointingY;
	public double questRew;
	public int nextEvent;
	public int nextQuest;
	public int startYY;
	public int endYY;
	public string systemOpen;
	public string tempTextStartYY;
	public string tempTextEndYY;

	protected override string getFilePath()
	{
		return "quest";
	}
}
