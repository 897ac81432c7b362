/*
 * Drives one achievement-type row in AchievementUI. SetData binds the parent panel and the type's
 * current achievements row. Refresh, called by the parent on each check event, reloads the current
 * row and level number, caps progress at acCostCount, and toggles the red dot, the claim buttons
 * and the finished marker. A claim stores level Num for the type in AchievementDataDic, pays
 * through the parent's AddReward, and calls the parent's Refresh, which moves this row to its next
 * level.
 */
using Welmerel.TorlaNix.Script.DataConfig;
using Welmerel.TorlaNix.Script.Language;
using UnityEngine;
using UnityEngine.UI;

public class Item_Achievement_UICtrl : UI_ctrl
{
    /// <summary>
    /// 奖励图片
    /// </summary>
    private Image Img_Icon;
    /// <summary>
    /// 进度条
    /// </summary>
    private Image Img_RewardIcon;

    /// <summary>
    /// 文本
    /// </summary>
    private Slider Slider_Pro;
    private Text Txt_Name;
    private Text Txt_Value;
    private Text Txt_Pro;
    private Text Txt_Get;
    private Text Txt_RewardValue;
    private Text Txt_NorGet;
    private Text Txt_Over;
    /// <summary>
    /// 按钮
    /// </summary>
    private Button Btn_GetReward;
    private Button Btn_NorGet;

    /// <summary>
    /// 黑色遮罩 事件
    /// </summary>
    private Button Img_Base;
    private GameObject Emp_Btn;
    private GameObject Emp_Over;

    achievements CurrData;

    AchievementUI_UICtrl Parent;

    GameObject Img_Red;

    /// <summary>
    /// Taken from GetAchievementNum on each Refresh. GetReward writes this value into
    /// AchievementDataDic.
    /// </summary>
    int Num = 1;
    bool IsOver = false;

    /// <summary>
    /// 这一行属于哪个窗体、哪一类成就
    /// </summary>
    public void SetData(AchievementUI_UICtrl parent, int acType)
    {
        Parent = parent;
        CurrData = ConfigMgr.Instance.GetCurrAchievement(acType);
    }

    /// <summary>
    /// 当前这一级的名字、描述、进度和奖励；达成亮红点，领完显示 Emp_Over
    /// </summary>
    public void Refresh()
    {
        ConfigMgr config = ConfigMgr.Instance;
        // The row is looked up again by type because a claim changes which level is current.
        CurrData = config.GetCurrAchievement(CurrData.acType);
        Num = config.GetAchievementNum(CurrData.acType);
        // For example, with 5 levels for the type, Num 6 marks the row finished.
        IsOver = Num > config.AchievementsDic[CurrData.acType].Count;
        // The value is capped at the target. Progress of 140 against 100 shows "100/100" and a
        // full slider.
        double value = System.Math.Min(config.GetAchievementValue(CurrData.acType), CurrData.acCostCount);
        Txt_Name.text = config.GetLanguage(CurrData.acName);
        Txt_Value.text = config.GetLanguage(CurrData.acDes);
        Slider_Pro.value = (float)(value / CurrData.acCostCount);
        Txt_Pro.text = value.ToString("0") + "/" + CurrData.acCostCount.ToString("0");
        Txt_RewardValue.text = CurrData.rewCount.ToString("0");
        Txt_NorGet.text = config.GetLanguage(50006);
        Txt_Get.text = config.GetLanguage(50007);
        Img_Red.SetActive(config.CanGetAchievement(CurrData.acType));
        Emp_Btn.SetActive(!IsOver);
        Emp_Over.SetActive(IsOver);
    }

    /// <summary>
    /// 普通领取
    /// </summary>
    private void OnClickNorGet()
    {
        GetReward(1);
    }

    /// <summary>
    /// 达成了才能看激励视频，看完双倍领取
    /// </summary>
    private void OnClickGetReward()
    {
        // Checking before the video means no video plays when nothing can be claimed.
        if (ConfigMgr.Instance.CanGetAchievement(CurrData.acType))
            VideoUI_UICtrl.ShowVideo(() => GetReward(2));
    }

    /// <summary>
    /// 达成了就付一次奖励(times 倍)，这一类记下领过第 Num 级，换到下一级
    /// </summary>
    private void GetReward(int times)
    {
        // Both claim paths go through this guard, so the normal button does nothing before the
        // achievement is reached.
        if (!ConfigMgr.Instance.CanGetAchievement(CurrData.acType))
            return;
        ConfigMgr.Instance._gdata.AchievementDataDic[CurrData.acType] = Num;
        // Pays rewCount × times. For example, 50 becomes 100 through the video button.
        Parent.AddReward(CurrData.rewType, CurrData.rewCount * times);
        Parent.Refresh();
    }
}
