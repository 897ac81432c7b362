using UnityEngine;

public class acrewbox:GameConfigDataBase {
	public int id;
	public int boxID;
	public int guid;
	public int rewType;
	public double rewCount;
 
	protected override string getFilePath()
	{
		// Table name: the Resources file this config loads from.
		return "acrewbox";
	}

}
