/*
 * Loading screen for the balloon mini-game. Update keeps it up for at least one second, then asks
 * UI_manager each frame to show MiniGameBallonUI_UICtrl until that view's OnInit emits
 * UIEvent_MiniGameLoadingOver. The listener sets isLoadingFinished, and the next frame removes
 * this view.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public partial class MiniGameLoadingUI_UICtrl : UI_ctrl
{
    public bool isLoadingFinished = false;
    public float loadingCounter = 0;

    private int miniGameId;


    private Transform centreIcon;
    //UI上界背景
    private Transform BG_Up;
    
    //UI下界背景
    private Transform BG_Down;

    public override void OnInit()
    {
        base.OnInit();
        InitEventLister();
    }

    void OnLoadingOver(string event_name, object udata)
    {
        isLoadingFinished = true;
    }

    void InitEventLister()
    {
        UnitySingleton<EventMgr>.Instance.AddListener("UIEvent_MiniGameLoadingOver", OnLoadingOver);
    }

    /// <summary>
    /// 加载页至少放1秒，再打开气球界面，它准备好就关掉加载页
    /// </summary>
    void Update()
    {
        loadingCounter += Time.deltaTime;
        // Once the loading-over flag is set, the view is removed even before the one-second
        // minimum.
        if (isLoadingFinished)
            UnitySingleton<UI_manager>.Instance.RemoveUIView(this);
        else if (loadingCounter >= 1f)
            UnitySingleton<UI_manager>.Instance.ShowUIView<MiniGameBallonUI_UICtrl>();
    }
}
