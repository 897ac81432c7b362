/*
 * Turns CSV text into typed rows. LoadFromString takes the first line as field names and splits
 * every other line with ReadLine. It then sets the matching public fields on a new T through
 * ToValue, which also builds lists. The raw cells of the data rows, without the header, stay in
 * rowAL for RowCount, ColCount and the indexer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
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
			// Counts the cells of the first data row, so it throws when the loaded text had no
			// data row.
			return ((ArrayList)this.rowAL[0]).Count;
		}
	}

	/// <summary>
	/// 第一行是列名（行类的字段名），之后每行一条数据；按列名把每行填进一个 T
	/// </summary>
	public List<T> LoadFromString<T>(string csvText) where T : GameConfigDataBase
	{
		this.rowAL = new ArrayList();
		List<T> rows = new List<T>();
		string[] lines = csvText.Replace("\r", "").Split('\n');
		ArrayList header = ReadLine(lines[0]);
		for (int i = 1; i < lines.Length; i++)
		{
			if (lines[i].Trim().Length == 0)
				continue;
			ArrayList cells = ReadLine(lines[i]);
			this.rowAL.Add(cells);
			T row = Activator.CreateInstance<T>();
			for (int col = 0; col < header.Count && col < cells.Count; col++)
			{
				// Header names that match no public field are ignored; a short row leaves its
				// missing fields at their defaults.
				FieldInfo field = typeof(T).GetField(header[col].ToString().Trim());
				if (field != null)
					field.SetValue(row, ToValue(field.FieldType, cells[col].ToString()));
			}
			rows.Add(row);
		}
		return rows;
	}

	/// <summary>
	/// 一行按逗号分开，双引号里的逗号不分，"" 是一个引号
	/// </summary>
	private static ArrayList ReadLine(string line)
	{
		ArrayList cells = new ArrayList();
		StringBuilder cell = new StringBuilder();
		bool quoted = false;
		for (int i = 0; i < line.Length; i++)
		{
			char c = line[i];
			// Example: the line "a""b",c gives the cells a"b and c; a comma inside quotes stays in
			// the cell.
			if (c == '"' && quoted && i + 1 < line.Length && line[i + 1] == '"')
			{
				cell.Append('"');
				i++;
			}
			else if (c == '"')
				quoted = !quoted;
			else if (c == ',' && !quoted)
			{
				cells.Add(cell.ToString());
				cell.Clear();
			}
			else
				cell.Append(c);
		}
		// The last cell is added after the loop, so a trailing comma yields an empty final cell
		// and an empty line yields one empty cell.
		cells.Add(cell.ToString());
		return cells;
	}

	/// <summary>
	/// 单元格转成字段类型；列表的项用 | 分开，项里的字段按声明顺序用 : 分开
	/// </summary>
	private static object ToValue(Type type, string text)
	{
		if (type == typeof(string))
			return text;
		// A blank cell gives 0 or false for value types and null for other types, without parsing.
		if (text.Trim().Length == 0)
			return type.IsValueType ? Activator.CreateInstance(type) : null;
		if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
		{
			Type itemType = type.GetGenericArguments()[0];
			IList list = (IList)Activator.CreateInstance(type);
			// Example: for a List<int>, 1|2|3 gives [1,2,3]; an item such as 4:5 instead fills a
			// new item's public fields in GetFields order.
			foreach (string item in text.Split('|'))
			{
				string[] parts = item.Split(':');
				if (parts.Length == 1)
				{
					list.Add(ToValue(itemType, parts[0]));
					continue;
				}
				object element = Activator.CreateInstance(itemType);
				FieldInfo[] fields = itemType.GetFields();
				for (int i = 0; i < fields.Length && i < parts.Length; i++)
					fields[i].SetValue(element, ToValue(fields[i].FieldType, parts[i]));
				list.Add(element);
			}
			return list;
		}
		// Invariant culture makes a text such as 1.5 parse the same whatever the device locale.
		return Convert.ChangeType(text.Trim(), type, CultureInfo.InvariantCulture);
	}

	public string this[int row, int col]
	{
		get
		{
			return ((ArrayList)this.rowAL[row])[col].ToString();
		}
	}
}
