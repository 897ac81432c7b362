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

    public void OnClickColse()
    {
        UnitySingleton<UI_manager>.Instance.RemoveUIView(this);
    }
}
