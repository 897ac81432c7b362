using UnityEngine;
using UnityEngine.UI;

public class PowerCubeUI_UICtrl : UI_ctrl
{
    MapCreator mapCreator;

    /// <summary>
    /// UI
    /// </summary>
    private Button Btn_Close;
    private Button Btn_GetReward;
    private Button Img_Black;
    private Text Txt_Gold;
    private Text Txt_GetValue;
    private Text Txt_EventName;

    /// <summary>
    /// Close and Close2 are identical. One is for the close button and one is for the black
    /// backdrop.
    /// </summary>
    void Close()
    {
        UnitySingleton<UI_manager>.Instance.RemoveUIView(this);
    }

    void Close2()
    {
        UnitySingleton<UI_manager>.Instance.RemoveUIView(this);
    }
}
