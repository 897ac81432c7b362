/*
 * Lose screen of the balloon mini-game. Start fills the banner, this level's gold and both button
 * labels from language texts. Each button removes the view and then invokes the SkillUp or
 * TryAgain delegate set by whoever opened it.
 */
using UnityEngine.UI;
using MiniGameBallon;
using DG.Tweening;

public class MiniGameBallonLoseUI_UICtrl : UI_ctrl
{
    private Button tryAgainBtn;
    private Text tryAgainBtnTxt;
    private Button skillUpBtn;
    private Text skillUpBtnTxt;
    private Text bannerTxt;
    private Text goldTxt;

    private GData curData;

    public int goldThisLevel;

    private void CloseUI()
    {
        UnitySingleton<UI_manager>.Instance.RemoveUIView(this);
    }

    public BallonCtrlCallbacks SkillUp;

    public BallonCtrlCallbacks TryAgain;

    /// <summary>
    /// 创建者在同一帧设好 goldThisLevel 和回调，这里再显示
    /// </summary>
    private void Start()
    {
        bannerTxt.text = ConfigMgr.Instance.GetLanguage(101005);
        goldTxt.text = "+" + goldThisLevel;
        tryAgainBtnTxt.text = ConfigMgr.Instance.GetLanguage(101006);
        skillUpBtnTxt.text = ConfigMgr.Instance.GetLanguage(101007);
    }

    private void OnClickTryAgain()
    {
        // The view is removed before the retry callback runs, and the same order is used for
        // SkillUp.
        CloseUI();
        TryAgain();
    }

    private void OnClickSkillUp()
    {
        CloseUI();
        SkillUp();
    }
}
