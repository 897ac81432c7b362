using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 通用任务挂件
/// </summary>
public partial class Item_Task_UICtrl : UI_ctrl
{
    private Text Txt_TaskValue;
    private Text Txt_TaskValueBase;
    private Animator animator;
    private Button Btn_Click;
    private bool IsOpen = true;
    private Image Img_TaskIco;
    /// <summary>
    /// 目标挂点
    /// </summary>
    public Transform TargetTrans;
    /// <summary>
    /// 是否需要抛物线点击
    /// </summary>
    public bool isToCube = true;
    /// <summary>
    /// 任务Key
    /// </summary>
    private string taskKey;
    /// <summary>
    /// 任务基础值
    /// </summary>
    private string TaskValue;
    /// <summary>
    /// 任务最大值
    /// </summary>
    private int TaskMaxValue;
    /// <summary>
    /// 任务当前值
    /// </summary>
    private int TaskCurrValue;
#pragma warning disable 0414


    /// <summary>
    /// 当前任务数据
    /// </summary>
    private quest CurrData;
    /// <summary>
    /// 当前地图管理器
    /// </summary>
    private MapCreator mapCreator;
    private float currTime = 0;//计时
    private GameObject Img_Light;
#pragma warning restore 0414
    /// <summary>
    /// 更新任务显示
    /// </summary>
    public void UpdateData(int value)
    {
        // The new value is stored before SetShowValue, so the text shows the updated progress.
        TaskCurrValue = value;
        SetShowValue();
    }
    private bool isClick;
    /// <summary>
    /// 当前地图提示cube
    /// </summary>
    private Transform mapTips = null;
    private MainUI_UICtrl mainUI;
    /// <summary>
    /// 点击运转
    /// </summary>
    public void CheckTaskItem(string name, object data)
    {
        // Passes false to SelectTaskTarget when the check event fires.
        SelectTaskTarget(false);
    }
    private string Symbols;

    /// <summary>
    /// 显示任务进度
    /// </summary>
    private void SetShowValue()
    {
        Txt_TaskValue.text = TaskCurrValue + "/" + TaskMaxValue;
    }

    private void SelectTaskTarget(bool isClick)
    {
    }
}
