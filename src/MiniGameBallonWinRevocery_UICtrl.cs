using DG.Tweening;
using UnityEngine.UI;
using UnityEngine;

public class MiniGameBallonWinRevocery_UICtrl : UI_ctrl
{
    private float timer;
    private Text restTimeText;
    private Button Btn_Watch_Ad;
    private Button closeBtn;


    private Text energyRestoreText;
    private Text watchVideoText;

    private Text TipsText;

    public void initData()
    {
        // Resets the countdown to 5000 each time the screen is set up, so an earlier showing does
        // not carry over.
        timer = 5000f;
    }

    private void CloseUI()
    {
        UnitySingleton<UI_manager>.Instance.RemoveUIView(this);
    }

    public BallonCtrlCallbacks AdRecoverEnergyCallback;
    public BallonCtrlCallbacks GiveUpCallback;

    private void GiveUp()
    {
        // GiveUpCallback must be assigned before this runs, or it throws NullReferenceException.
        GiveUpCallback();
    }
    
    private void ShowGetEff()
    {
    }
}
