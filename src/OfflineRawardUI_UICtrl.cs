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
        // As in the notice popup, leaving by any route lets the special-popup queue continue.
        UnitySingleton<EventMgr>.Instance.Emit("UIEvent_SpecialLeaveQueue", null);
    }

    void ReceiveReward()
    {
        GetReward();
    }

    void TenReceiveReward()
    {
        // Passes 1 as GetGold's argument. TwentyReceiveReward passes 5.
        GetGold(1);

    }
    void TwentyReceiveReward()
    {
        GetGold(5);
    }
    

    private void GetReward()
    {
    }

    private void GetGold(int multiple)
    {
    }
}
