using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using System.Reflection;

public partial class GameConfigDataBase
{
    /// <summary>
    /// 植入数据
    /// </summary>
    public static Dictionary<string, Dictionary<string, GameConfigDataBase>> dataDic = new Dictionary<string, Dictionary<string, GameConfigDataBase>>();


    //从文档中读取
    protected virtual string getFilePath()
    {
        // Subclasses return their table name: LoadTable loads Resources/<name> and keys dataDic by it.
        return "";
    }
    /// <summary>
    /// 行的 id 列
    /// </summary>
    public object getid()
    {
        // The row type needs a public field named id; otherwise GetField returns null and GetValue
        // throws.
        return GetType().GetField("id").GetValue(this);
    }

    /// <summary>
    /// 把表文本读成行列表
    /// </summary>
    public List<T> LoadFromString<T>(string csvText) where T : GameConfigDataBase
    {
        return new CsvReaderByString().LoadFromString<T>(csvText);
    }

    /// <summary>
    /// 从 Resources 读取行类对应的表，按 id 放进 dataDic
    /// </summary>
    public static List<T> LoadTable<T>() where T : GameConfigDataBase, new()
    {
        // A fresh instance is made only to call the virtual getFilePath and LoadFromString.
        string fileName = new T().getFilePath();
        // Resources.Load returns null for a missing table, so reading .text throws here.
        List<T> rows = new T().LoadFromString<T>(Resources.Load<TextAsset>(fileName).text);
        // Replaces the whole table, so a reload drops the old rows; a repeated id keeps the later
        // row.
        dataDic[fileName] = new Dictionary<string, GameConfigDataBase>();
        foreach (T row in rows)
            dataDic[fileName][row.getid().ToString()] = row;
        return rows;
    }

    public void DebugPrint()
    {
        Debug.Log(11111);
    }
    private IEnumerator LoadFromResources<T>(string path, string fileName) where T : GameConfigDataBase
    {
        var resource = Resources.LoadAsync(path + fileName);
        yield return resource;
        while (resource.isDone == false)
            yield return null;

 
        TextAsset txt = resource.asset as TextAsset;
        Debug.Log("path " + path + fileName);
        CsvReaderByString csvReader = new CsvReaderByString();
        Debug.LogError(1111111111);
        csvReader.LoadFromString<T>(txt.text);
        Debug.LogError(2222233333);
        for (int i = 0; i < csvReader.RowCount ; i++)
        {

            Debug.LogError( fileName);
        }

        Resources.UnloadAsset(txt);
    }
    private IEnumerator LoadFromStreamingAssets<T>(string fileName, List<T> tempLst) where T : GameConfigDataBase
    {
        // Builds a jar:file URL into the assets folder of the APK from getFilePath plus fileName.
        WWW www = new WWW("jar:file://" + Application.dataPath + "!/assets/" + getFilePath() + fileName);
        yield return www;
        try
        {
            // A finished request with no error string is parsed into tempLst, and its rows are
            // added to dataDic.
            if (www.isDone && string.IsNullOrEmpty(www.error))
            {
                MethodInfo method = GetType().GetMethod("LoadFromString");
                // Closes LoadFromString over the runtime row type, so the rows are created as the
                // subclass.
                MethodInfo generic = method.MakeGenericMethod(GetType());

                tempLst.AddRange((IEnumerable<T>)generic.Invoke(this, new object[] { www.text }));

                // dataDic[fileName] must already exist, and Add throws on a repeated id.
                foreach (var d in tempLst)
                    dataDic[fileName].Add(d.getid().ToString(), d);
                Debug.LogError("dataDic[fileName].Add(y.id.ToString(), y)");
            }
        }
        finally
        {
            // Runs in finally, so the request is disposed even when parsing throws.
            if (www != null) www.Dispose();
        }
    }
}
