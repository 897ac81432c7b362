/*
 * Fills one day of the sign-in list. SetData puts the day number into the localized title, shows
 * the reward, shows the claimed marker for days already taken, and shows the today flag only for
 * the current day.
 */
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
    private GameObject Img_IsGet; //是否已经签到
    private Text Txt_IsGet;

    private Text Txt_ItemValue;
    private Text Txt_Flag;

    private Shadow shadow;
    private Shadow shadow2;

    public override void Awake()
    {
        base.Awake();
        InitComponent();
    }

    private SignInItem signInItem;
    private void CreateObj()
    {
    }

    private Transform skinObj;
    private Animator skinAnim;

    /// <summary>
    /// 显示一天：第几天、奖励、是否已签到，今天的加标记
    /// </summary>
    public void SetData(SignInItem item, bool isToday)
    {
        // The text for 101104 is used as a format pattern, so its {0} receives item.day.
        Txt_ItemTitle.text = string.Format(ConfigMgr.Instance.GetLanguage(101104), item.day);
        Txt_ItemValue.text = item.reward.ToString();
        Img_IsGet.SetActive(item.isGet);
        Txt_IsGet.text = ConfigMgr.Instance.GetLanguage(101105);
        // The flag's text is set even when the flag is hidden.
        Txt_Flag.gameObject.SetActive(isToday);
        Txt_Flag.text = ConfigMgr.Instance.GetLanguage(101111);
    }
}
