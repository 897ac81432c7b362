using UnityEngine;
/// <summary>
/// 管理天数
/// </summary>
public class DayMgr : UnitySingleton<DayMgr>
{
    public bool IsFirstDay { get; set; }
}
