/*
 * Lets only one expression bubble show at a time: Show opens it through MainUI and starts a timer,
 * and Update reopens the gate after ShowTime seconds.
 */
using UnityEngine;

public class ExpressionMgr : UnitySingleton<ExpressionMgr>
{
    private bool isCanShow = true;
    private bool isGo;
    private float CurrTime;
    private Camera MainCamera;

    //一个气泡显示多久，显示时不再冒新的
    const float ShowTime = 2f;

    /// <summary>
    /// 角色 ai 做了 trigger 这件事(talkNote 的 beginTrigger)：没有气泡在显示时，在它的表情挂点上冒一个
    /// </summary>
    public void Show(AIBase ai, string trigger)
    {
        if (!isCanShow)
            return;
        isCanShow = false;
        CurrTime = 0;
        UnitySingleton<UI_manager>.Instance.ShowUIView<MainUI_UICtrl>().ShowExpression(ai.GetExpression(), trigger, ShowTime);
    }

    /// <summary>
    /// 气泡的时间过了才能冒下一个
    /// </summary>
    private void Update()
    {
        // The timer runs every frame, so isCanShow returns two seconds after the last Show.
        CurrTime += Time.deltaTime;
        if (CurrTime >= ShowTime)
            isCanShow = true;
    }
}
