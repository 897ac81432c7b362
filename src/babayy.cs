using UnityEngine;

/// <summary>
/// Config row for a dialogue line: text id with a note, NPC image, sound file and text position.
/// </summary>
public class babayy : GameConfigDataBase
{
	public string id;
	public string cnTextNote;
	public int cnText;
	public string npcImg;
	public string soundFile;
	public string textPos;

	protected override string getFilePath()
	{
		return "babayy";
	}
}
