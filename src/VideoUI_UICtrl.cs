/*
 * Rewarded video screen: the static ShowVideo opens the panel, stores the reward and shows the ad.
 * When the ad reports it was watched and the panel still exists, the reward runs and the panel is
 * removed; otherwise neither happens.
 */
using System;
using System.Collections;
using ByteDance.Union;
using UnityEngine;
using UnityEngine.UI;

public partial class VideoUI_UICtrl : UI_ctrl
{
    //videoUI加载的Animator
    private Animator animator;

    //摄像机管理类
    private RoleCamera roleCamera;

    //看完视频的奖励
    private Action reward;

    /// <summary>
    /// 打开视频界面播放激励视频，看完后把奖励交给调用者
    /// </summary>
    public static void ShowVideo(Action reward)
    {
        VideoUI_UICtrl ui = UnitySingleton<UI_manager>.Instance.ShowUIView<VideoUI_UICtrl>();
        ui.reward = reward;
        RewardVideoAd.Show(watched =>
        {
            // The null test uses Unity's object check, so a panel destroyed during the ad is
            // skipped.
            if (watched && ui != null)
                ui.OnVideoEnd();
        });
    }
    public override void Awake()
    {
        base.Awake();
        InitComponent();
    }

    void OnGetStudentVideoEnd()
    {
        StartCoroutine(GetStudentOver());
    }

    void OnVideoEnd()
    {
        VideoOver();
    }

    void OnOtherVideoEnd()
    {
        VideoOver();
    }

    /// <summary>
    /// 领学生的视频：等这一帧画完再结束，奖励下一帧交出
    /// </summary>
    IEnumerator GetStudentOver()
    {
        // Waits for the end of the current frame before running the reward.
        yield return new WaitForEndOfFrame();
        VideoOver();
    }

    /// <summary>
    /// 视频放完关闭界面
    /// </summary>
    void VideoOver()
    {
        // The reward runs before the panel is removed; with no reward the panel just closes.
        if (reward != null)
            reward();
        UnitySingleton<UI_manager>.Instance.RemoveUIView(this);
    }
}
