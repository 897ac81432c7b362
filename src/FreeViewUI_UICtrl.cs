/*
 * Declares fields for a rocker root and its Lister, a leave-class button, two texts, a teacher
 * flag, a RoleCamera and a UI camera; no methods are declared.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 窗体类
/// </summary>
public class FreeViewUI_UICtrl : UI_ctrl
{
    private GameObject rockerRoot;
    Lister RockerLister;

    /// <summary>
    /// 子建
    /// </summary>
    private Button Btn_LeaveClass;

    //提示信息
    Text Txt_Leave;
    Text Txt_Tips;

    bool isTeacher = false;
    RoleCamera roleCamera;
    Camera UICamera;
}
