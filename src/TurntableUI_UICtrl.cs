/*
 * Runs the prize wheel panel. OnInit reads slot data from a JSON resource, builds one
 * TurntableItem per slot and a weighted draw list, then shows remaining spins and any pending
 * prize. A roll click spends a saved spin or plays a rewarded video, and Roll draws a slot, writes
 * the prize and its countdown into the save data, then spins the wheel; when the spin ends the
 * prize popup is redrawn. canRoll stops spinning while a prize countdown runs or a spin is under
 * way, and the UIEvent_CheckPrize listener refreshes the popup until OnDestroy removes it.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public partial class TurntableUI_UICtrl : UI_ctrl
{
    private Button Btn_Close;
    private Button Btn_Roll;
    private Text Txt_Btn;
    private Text Txt_Times;
    private GameObject Img_ad;
    private Dictionary<int, TurntableData> RewardDic;
    #region  转盘布局
    private TurntableItem[] turntables;
    /// <summary>
    /// Each slot index appears weight times, so a uniform pick gives weighted odds: weights 1 and 3
    /// give 25% and 75%.
    /// </summary>
    List<int> RewardLst;
    private int count;
    private Transform Img_Turntable;
    private AnimationCurve animationCurve;
    #endregion
    private Button Img_Black;
    /// <summary>
    /// Set from the saved countdown in GetTurntablePrizeData and cleared as soon as a roll starts.
    /// </summary>
    private bool canRoll;
    #region 领取成功弹窗
    private Text Txt_TitleName;
    private Text Txt_PrizeName;
    private Text Txt_PrizeValue;
    private Text Txt_Time;
    private Image Img_PrizeIcon;
    private Image Img_Pro;
    private int CurrTurntablePrizeTime;
    private string PrizeTimeValue;
    #endregion

    /// <summary>
    /// 每天免费转的次数
    /// </summary>
    public const int FreeTimes = 1;

    void CheckPrize(string name, object data)
    {
        GetTurntablePrizeData(false);
    }

    void Btn_CanGet()
    {
        UI_manager.Instance.RemoveUIView(this);
        EventMgr.Instance.Emit("UIEvent_CheckShowCanGet", null);
    }

    void Img_black()
    {
        UI_manager.Instance.RemoveUIView(this);
        EventMgr.Instance.Emit("UIEvent_CheckShowCanGet", null);
    }

    /// <summary>
    /// 显示存档里的转盘奖励：格子、数量、剩余时间；时间到 0 就是已领取，又能转
    /// </summary>
    private void GetTurntablePrizeData(bool isRoll)
    {
        GData gdata = ConfigMgr.Instance._gdata;
        // 奖励在倒计时就不能转
        canRoll = gdata.GetCurrTurntablePrizeTime() <= 0;
        // 没有奖励就不显示领取弹窗
        Txt_TitleName.transform.parent.gameObject.SetActive(gdata.GetCurrTurntablePrizeGoods() > 0);
        // With no saved prize the popup stays hidden and the timer fields keep their previous
        // values.
        if (gdata.GetCurrTurntablePrizeGoods() <= 0)
            return;
        // The saved goods id must be an index loaded from the JSON, or this dictionary lookup
        // throws.
        TurntableData data = RewardDic[gdata.GetCurrTurntablePrizeGoods()];
        Txt_TitleName.text = ConfigMgr.Instance.GetLanguage(101109);
        Txt_PrizeName.text = ConfigMgr.Instance.GetLanguage(101120 + data.index);
        Txt_PrizeValue.text = gdata.GetCurrTurntablePrize().ToString();
        Img_PrizeIcon.sprite = Resources.Load<Sprite>("Turntable/" + data.index);
        CurrTurntablePrizeTime = gdata.GetCurrTurntablePrizeTime();
        // A 90 second countdown shows as 01:30; zero shows language entry 101103 instead.
        PrizeTimeValue = CurrTurntablePrizeTime > 0 ? System.TimeSpan.FromSeconds(CurrTurntablePrizeTime).ToString(@"mm\:ss") : ConfigMgr.Instance.GetLanguage(101103);
        Txt_Time.text = PrizeTimeValue;
        // The bar is remaining time over the slot's full countdown: 30 of 120 seconds fills a
        // quarter.
        Img_Pro.fillAmount = (float)CurrTurntablePrizeTime / data.OtherValue;
    }

    /// <summary>
    /// 剩余次数；没有次数就看视频转
    /// </summary>
    private void RefreshTimes()
    {
        // The spin count lives in the save field CurrBallonSurplusTime; at zero the ad icon shows
        // and the button reads entry 101009.
        count = ConfigMgr.Instance._gdata.CurrBallonSurplusTime;
        Txt_Times.text = count.ToString();
        Img_ad.SetActive(count <= 0);
        Txt_Btn.text = ConfigMgr.Instance.GetLanguage(count > 0 ? 101110 : 101009);
    }

    /// <summary>
    /// 转动：有奖励在倒计时或正在转就不转；有次数直接转，没有次数看完视频再转
    /// </summary>
    private void OnClickRoll()
    {
        // canRoll goes false before any spin begins, so a second click during a spin or a video
        // does nothing.
        if (!canRoll)
            return;
        canRoll = false;
        if (count > 0)
        {
            // The spin is spent in the save data first, and the count and button text are
            // refreshed.
            ConfigMgr.Instance._gdata.CurrBallonSurplusTime = count - 1;
            RefreshTimes();
            Roll();
        }
        else
            VideoUI_UICtrl.ShowVideo(Roll);
    }

    /// <summary>
    /// 按权重挑一格并记下奖励(转到一半关掉也不丢)，转盘转到它的 Pos，停下后显示
    /// </summary>
    private void Roll()
    {
        // A uniform index into RewardLst, so a slot's chance is its weight over the total weight.
        TurntableData data = RewardDic[RewardLst[Random.Range(0, RewardLst.Count)]];
        GData gdata = ConfigMgr.Instance._gdata;
        gdata.CurrTurntablePrizeGoods = data.index;
        gdata.CurrTurntablePrize = data.RewardNum;
        // The countdown starts at the slot's OtherValue, which also serves as the progress bar's
        // full length.
        gdata.CurrTurntablePrizeTime = data.OtherValue;
        // Five full clockwise turns plus Pos degrees over three seconds: Pos 90 ends at -1890.
        // FastBeyond360 lets the tween pass a full turn, and the end callback recomputes canRoll,
        // which stays false while the new countdown is above zero.
        Img_Turntable.DOLocalRotate(new Vector3(0, 0, -360 * 5 - data.Pos), 3, RotateMode.FastBeyond360).SetEase(animationCurve).OnComplete(() => GetTurntablePrizeData(true));
    }

    /// <summary>
    /// 按 RewardDic 摆出转盘格子，每格按 weight 放进 RewardLst，显示次数和当前奖励
    /// </summary>
    public override void OnInit()
    {
        base.OnInit();
        RewardDic = new Dictionary<int, TurntableData>();
        // A later entry with the same index replaces an earlier one, so each index yields one
        // slot.
        foreach (TurntableData data in Newtonsoft.Json.JsonConvert.DeserializeObject<List<TurntableData>>(Resources.Load<TextAsset>("TurntableData").text))
            RewardDic[data.index] = data;
        turntables = new TurntableItem[RewardDic.Count];
        RewardLst = new List<int>();
        int i = 0;
        foreach (TurntableData data in RewardDic.Values)
        {
            // Items are parented under Img_Turntable, so they rotate with the wheel.
            TurntableItem item = Instantiate(Resources.Load<GameObject>("UI/TurntableItem"), Img_Turntable).GetComponent<TurntableItem>();
            item.SetIndex(data);
            turntables[i++] = item;
            // A slot with weight zero or less is shown but never drawn.
            for (int w = 0; w < data.weight; w++)
                RewardLst.Add(data.index);
        }
        RefreshTimes();
        EventMgr.Instance.AddListener("UIEvent_CheckPrize", CheckPrize);
        GetTurntablePrizeData(false);
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        // Removing the listener stops the event manager from calling into a destroyed panel.
        EventMgr.Instance.RemoveListener("UIEvent_CheckPrize", CheckPrize);
    }
}
