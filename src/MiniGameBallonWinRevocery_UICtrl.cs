/*
 * Countdown offer shown when the balloon game is won but needs energy. initData starts a
 * five-second countdown in milliseconds; when it runs out, GiveUpCallback fires and the view
 * closes. Watching the rewarded video stops the countdown, then closes the view and calls
 * AdRecoverEnergyCallback.
 */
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
        // The value is in milliseconds, so 5000 means five seconds. Without this call, timer
        // starts at 0 and the first Update gives up.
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
        // The give-up callback runs before the view is removed.
        GiveUpCallback();
        CloseUI();
    }
    
    private void ShowGetEff()
    {
    }

    private void Start()
    {
        TipsText.text = ConfigMgr.Instance.GetLanguage(101008);
        watchVideoText.text = ConfigMgr.Instance.GetLanguage(101009);
    }

    /// <summary>
    /// 倒计时（毫秒）到了就算放弃
    /// </summary>
    private void Update()
    {
        timer -= Time.deltaTime * 1000f;
        // Rounds up, so the label reads 5 at 4200 ms left and shows 1 until the time is over.
        restTimeText.text = System.Math.Ceiling(timer / 1000f).ToString("0");
        if (timer <= 0f)
        {
            GiveUp();
        }
    }

    /// <summary>
    /// 看激励视频，看完恢复体力继续
    /// </summary>
    private void OnClickWatchAd()
    {
        // Disabling the component stops Update, so the countdown cannot give up while the video
        // plays.
        enabled = false;
        VideoUI_UICtrl.ShowVideo(() =>
        {
            CloseUI();
            AdRecoverEnergyCallback();
        });
    }
}
