/*
 * One row in BuffUI showing a BuffData. SetData stores it, shows its Tips and starts a
 * once-a-second refresh in Update. Show reads SurplusTime clamped at 0 and stops refreshing once
 * it reaches 0. The row never changes SurplusTime itself.
 */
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
    int BuffTime = 0;     //当前buff 剩余时间
    float CurrTime = 0;

    bool isGo = false;

    /// <summary>
    /// 显示一个 buff：说明、剩余时间和进度
    /// </summary>
    public void SetData(BuffData data)
    {
        buffData = data;
        Txt_Value.text = data.Tips;
        isGo = true;
        Show();
    }

    /// <summary>
    /// 每秒跟着 buff 的剩余时间刷新，到 0 停
    /// </summary>
    private void Update()
    {
        if (!isGo || (CurrTime += Time.deltaTime) < 1)
            return;
        // Keeping the extra fraction holds the refresh to once a second on average.
        CurrTime -= 1;
        Show();
    }

    private void Show()
    {
        // Clamping at 0 makes a negative remaining time show "00:00" and stops the updates.
        BuffTime = (int)System.Math.Max(0, buffData.SurplusTime);
        isGo = BuffTime > 0;
        Txt_Time.text = System.TimeSpan.FromSeconds(BuffTime).ToString(@"mm\:ss");
        Img_Progress.fillAmount = BuffTime / buffData.TotalTime;
    }
}
