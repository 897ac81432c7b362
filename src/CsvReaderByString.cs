using System.Collections;
using UnityEngine;

public class CsvReaderByString
{
	private ArrayList rowAL;

	public int RowCount
	{
		get
		{
			return this.rowAL.Count;
		}
	}

	public int ColCount
	{
		get
		{
			// Width comes from the first row; with no rows loaded this throws.
			return ((ArrayList)this.rowAL[0]).Count;
		}
	}

	public string this[int row, int col]
	{
		get
		{
			return ((ArrayList)this.rowAL[row])[col].ToString();
		}
	}
}
