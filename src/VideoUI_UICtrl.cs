using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public partial class VideoUI_UICtrl : UI_ctrl
{
    //videoUI加载的Animator
    private Animator animator;

    //摄像机管理类
    private RoleCamera roleCamera;
    public override void Awake()
    {
        base.Awake();
        InitComponent();
    }

    /// <summary>
    /// Runs as a coroutine so GetStudentOver can wait across frames. Unity stops it if this
    /// GameObject is disabled or destroyed.
    /// </summary>
    void OnGetStudentVideoEnd()
    {
        StartCoroutine(GetStudentOver());
    }

    /// <summary>
    /// Ends the same way as OnOtherVideoEnd. Only the student video takes the coroutine path.
    /// </summary>
    void OnVideoEnd()
    {
        VideoOver();
    }

    void OnOtherVideoEnd()
    {
        VideoOver();
    }

    IEnumerator GetStudentOver()
    {
        yield break;
    }

    /// <summary>
    /// 视频放完关闭界面
    /// </summary>
    void VideoOver()
    {
        UnitySingleton<UI_manager>.Instance.RemoveUIView(this);
    }
}
