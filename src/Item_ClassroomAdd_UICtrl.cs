using UnityEngine;
using UnityEngine.UI;

public class Item_ClassroomAdd_UICtrl : UI_ctrl
{
    private Text Txt_Value;

    bool isStart = false;

    private RectTransform Root;
    private Camera UICamera;

    /// <summary>
    /// Clears the start flag when destroyed.
    /// </summary>
    public override void OnDestroy()
    {
        base.OnDestroy();
        isStart = false;
    }

    /// <summary>
    /// 显示教室新产出的金币
    /// </summary>
    public void SetValue(double gold)
    {
        isStart = true;
        Txt_Value.text = "+" + gold.ToString("0.##");
    }
}
