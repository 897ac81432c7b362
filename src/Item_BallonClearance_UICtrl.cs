using UnityEngine;
using UnityEngine.UI;

public partial class Item_BallonClearance_UICtrl : UI_ctrl
{
    private Image Img_Ico;

    private Text Txt_Name;
    private Text Txt_Value;
    private Text Txt_BallonValue;
    private Text Txt_GetReward;

    private Button Btn_GetReward;

    private GameObject Img_red;
    /// <summary>
    /// Reward data shown on this row.
    /// </summary>
    private mgBallReward CurrData;


    public override void Awake()
    {
        base.Awake();
        InitComponent();
    }

    /// <summary>
    /// Claiming is handled entirely in GetReward.
    /// </summary>
    private void OnClickGetReward()
    {
        GetReward();
    }

    private void GetReward()
    {
    }
}
