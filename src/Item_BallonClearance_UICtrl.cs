/*
 * One row of the balloon clearance list. SetData stores the mgBallReward entry, shows its name,
 * amount and required level, and calls Refresh. Refresh derives the state from GData: claimed when
 * CurrGetBalloonReward holds the id, claimable when unclaimed and BalloonLevel has reached
 * RewCostCount. GetReward applies the same two tests before paying, so each id pays at most once.
 */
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
    private mgBallReward CurrData;


    public override void Awake()
    {
        base.Awake();
        InitComponent();
    }

    private void OnClickGetReward()
    {
        GetReward();
    }

    /// <summary>
    /// 气球关卡到了 RewCostCount 且没领过才能领，每个奖励只领一次
    /// </summary>
    private void GetReward()
    {
        GData gdata = ConfigMgr.Instance._gdata;
        // The same two tests Refresh uses. A claimed or unreached reward returns without any
        // change.
        if (gdata.CurrGetBalloonReward.Contains(CurrData.id) || gdata.BalloonLevel < CurrData.RewCostCount)
        {
            return;
        }
        // The id is recorded first, so the paid reward and the claimed mark always go together.
        gdata.CurrGetBalloonReward.Add(CurrData.id);
        //rewType 1 金币，2 气球碎片；rewCh 另加的碎片
        if (CurrData.rewType == 1)
        {
            gdata.Money += CurrData.rewCount;
        }
        else if (CurrData.rewType == 2)
        {
            gdata.BalloonFragment += (int)CurrData.rewCount;
        }
        // Added on every claim whatever rewType is. For example, rewType 2 with rewCount 10 and
        // rewCh 5 gives 15 fragments.
        gdata.BalloonFragment += CurrData.rewCh;
        Refresh();
    }

    /// <summary>
    /// 显示一条通关奖励
    /// </summary>
    public void SetData(mgBallReward data)
    {
        CurrData = data;
        Txt_Name.text = ConfigMgr.Instance.GetLanguage(data.RewName);
        Txt_Value.text = data.rewCount.ToString("0");
        Txt_BallonValue.text = data.RewCostCount.ToString("0");
        Refresh();
    }

    /// <summary>
    /// 可领、已领、未达到
    /// </summary>
    private void Refresh()
    {
        GData gdata = ConfigMgr.Instance._gdata;
        bool got = gdata.CurrGetBalloonReward.Contains(CurrData.id);
        // For example, BalloonLevel 8 against RewCostCount 10 leaves the dot off.
        Img_red.SetActive(!got && gdata.BalloonLevel >= CurrData.RewCostCount);
        // The label uses 101012 when claimed and 101011 otherwise, which includes rewards not yet
        // reached.
        Txt_GetReward.text = ConfigMgr.Instance.GetLanguage(got ? 101012 : 101011);
    }
}
