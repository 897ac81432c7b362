using UnityEngine;


/// <summary>
/// 游戏数据管理脚本
/// </summary>
public class GameData : UnitySingleton<GameData>
{
    /// <summary>
    /// 初始化
    /// </summary>
    public override void Awake()
    {
        base.Awake();
    }

    /// <summary>
    /// 保存数据
    /// </summary>
    public void saveData(string key,string value)
    {
        // PlayerPrefs changes reach disk when the app quits or PlayerPrefs.Save is called.
        PlayerPrefs.SetString(key,value);
    }
}
