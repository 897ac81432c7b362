using UnityEngine;
using UnityEngine.UI;

public class Item_Buff_UICtrl : MonoBehaviour
{

    //buff图片
    public Image Img_BuffIcon;
    /// <summary>
    /// buff剩余时间进度值
    /// </summary>
    public Image Img_Progress;
    //buff时间
    public Text Txt_Time;
    public Text Txt_Value;

    BuffData buffData;
    /// <summary>
    /// Remaining time is whole seconds; CurrTime collects the fractions in between.
    /// </summary>
    int BuffTime = 0;     //当前buff 剩余时间
    float CurrTime = 0;

    /// <summary>
    /// Starts false.
    /// </summary>
    bool isGo = false;
}
