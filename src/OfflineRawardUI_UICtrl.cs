/*
 * Offline earnings dialog. OnInit reads the offline gold from Assetsmgr and shows it on both
 * reward labels. The plain button credits it once, while the video buttons multiply it after the
 * rewarded video completes. Every claim zeroes Assetsmgr.OffGold and closes the view, and closing
 * emits UIEvent_SpecialLeaveQueue so the main HUD rechecks its red dots.
 */
using UnityEngine.UI;

public partial class OfflineRawardUI_UICtrl : UI_ctrl
{
    private Text Txt_GetValue;
    private Text Txt_TenGetValue;
    private Text Txt_EventName;
    private Text Txt_Gold;
    private Button Btn_TenGetReward;
    private Button Btn_GetReward;
    private Text Txt_TenGold;
    
    private double addGold;
    public override void OnDestroy()
    {
        base.OnDestroy();
        UnitySingleton<EventMgr>.Instance.Emit("UIEvent_SpecialLeaveQueue", null);
    }

    void ReceiveReward()
    {
        GetReward();
    }

    void TenReceiveReward()
    {
        // The multiple is 1, so after the video this pays the same amount as the plain button.
        GetGold(1);

    }
    void TwentyReceiveReward()
    {
        // The multiple is 5; for example, 200 offline gold pays 1000 after the video.
        GetGold(5);
    }
    

    private void GetReward()
    {
        // 领取一次离线金币，然后关闭
        ConfigMgr.Instance._gdata.Money += addGold;
        // Zeroed after crediting, so the same offline gold is not paid again.
        Assetsmgr.Instance.OffGold = 0;
        UnitySingleton<UI_manager>.Instance.RemoveUIView(this);
    }

    private void GetGold(int multiple)
    {
        // 看完激励视频，按倍数领取
        VideoUI_UICtrl.ShowVideo(() =>
        {
            // Multiplied only inside the video callback, so no bonus applies unless the video
            // completes.
            addGold *= multiple;
            GetReward();
        });
    }

    /// <summary>
    /// 显示离线金币
    /// </summary>
    public override void OnInit()
    {
        base.OnInit();
        addGold = Assetsmgr.Instance.GetOffLineGold();
        Txt_EventName.text = ConfigMgr.Instance.GetLanguage(100400);
        Txt_Gold.text = addGold.ToString("0");
        Txt_TenGold.text = addGold.ToString("0");
        Txt_GetValue.text = ConfigMgr.Instance.GetLanguage(50006);
        Txt_TenGetValue.text = ConfigMgr.Instance.GetLanguage(50007);
    }
}
