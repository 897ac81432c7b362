/*
 * Offers balloon fragments for watching a rewarded video. OnInit works out the amount once and
 * shows it: the config itemcost for the current BalloonAttLevel plus BalloonFragAdd. GetReward
 * grants the fragments only inside the video callback, then plays the gold sound and effect and
 * closes the panel.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public partial class AddBallonFragUI_UICtrl : UI_ctrl
{
    /// <summary>
    /// 领取 按钮
    /// </summary>
    private Button Btn_TenGetReward;
    private Button Img_Black;

    private UI_manager uI_Manager;
    //静态数据
    Text Txt_Reward;
    Text Txt_Title;

    /// <summary>
    /// Kept as a double for display and truncated to int when it is added to BalloonFragment.
    /// </summary>
    private double addBalloonFrag;


    void ShowGetEff()
    {
        //获取音频
        UnitySingleton<SoundMgr>.Instance.play_one_shot("Sounds/GoldDown.mp3", false);
        //获取动画
        UnitySingleton<EffectMgr>.Instance.ShowEffToUI("effects_3", new Vector3(0, 0, 0), 2.5f);

    }
    void CloseUI()
    {
        uI_Manager.RemoveUIView(this);
    }
    #region ---------- 窗体事件 ----------
    private void OnClickGetReward()
    {
        GetReward();
    }
    #endregion

    /// <summary>
    /// 看激励视频领碎片：下一次攻击升级要的碎片数，加上碎片加成
    /// </summary>
    public override void OnInit()
    {
        base.OnInit();
        uI_Manager = UnitySingleton<UI_manager>.Instance;
        GData gdata = ConfigMgr.Instance._gdata;
        // For example, an itemcost of 50 and a BalloonFragAdd of 5 make +55.
        addBalloonFrag = ConfigMgr.Instance.GetBallSpell(gdata.BalloonAttLevel).itemcost + gdata.BalloonFragAdd;
        Txt_Title.text = ConfigMgr.Instance.GetLanguage(101013);
        Txt_Reward.text = "+" + addBalloonFrag;
    }

    private void GetReward()
    {
        // Nothing is granted and the panel stays open unless ShowVideo invokes this callback.
        VideoUI_UICtrl.ShowVideo(() =>
        {
            ConfigMgr.Instance._gdata.BalloonFragment += (int)addBalloonFrag;
            ShowGetEff();
            CloseUI();
        });
    }
}
