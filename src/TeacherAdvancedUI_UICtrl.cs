/*
 * Teacher promotion window. SetData stores the new and top levels, then starts the roll on the
 * TeacherAdvancedCtrl on the same object. Closing destroys the window through UI_manager.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 老师进阶界面
/// </summary>
public class TeacherAdvancedUI_UICtrl : UI_ctrl
{
    public int level;
    public int lvPow;
    public GameObject unLock;
    public Button btnColse;

    /// <summary>
    /// 老师升到 level 级(最高 lvPow 级)：进阶界面接上转盘，经济加成多了 value
    /// </summary>
    public void SetData(int level, int lvPow, float value)
    {
        this.level = level;
        this.lvPow = lvPow;
        // Needs a TeacherAdvancedCtrl on this object; without one, GetComponent returns null and
        // the call throws.
        GetComponent<TeacherAdvancedCtrl>().StartRoll(this, level.ToString(), value);
    }

    public void OnClickColse()
    {
        UnitySingleton<UI_manager>.Instance.RemoveUIView(this);
    }
}
