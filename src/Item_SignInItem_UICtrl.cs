using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 签到配置
/// </summary>
public partial class Item_SignInItem_UICtrl : UI_ctrl
{
    private GameObject Emp_Nor;
    private GameObject Emp_End;
    private Text Txt_ItemTitle;
    private Image Img_Value;
    private Image Img_Value2;
    /// <summary>
    /// Shown when this day has already been signed in.
    /// </summary>
    private GameObject Img_IsGet; //是否已经签到
    private Text Txt_IsGet;

    private Text Txt_ItemValue;
    private Text Txt_Flag;

    private Shadow shadow;
    private Shadow shadow2;

    public override void Awake()
    {
        base.Awake();
        // Components are looked up in Awake, before the sign-in data is assigned.
        InitComponent();
    }

    private SignInItem signInItem;
    /// <summary>
    /// Does nothing when called.
    /// </summary>
    private void CreateObj()
    {
    }

    private Transform skinObj;
    private Animator skinAnim;
}
