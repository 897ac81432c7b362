/*
 * Pooled floating text: ShowTips sets the text, plays the Animation and, once the clip is over,
 * returns the object to the Item_Tips pool. Awake binds the components before any ShowTips.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 通用飘字挂件
/// </summary>
public partial class Item_Tips_UICtrl : UI_ctrl
{
    private Text Txt_TipsValue;
    private Text Txt_TipsValue2;
    public override void Awake()
    {
        base.Awake();
        InitComponent();
    }
    private Animation animation;
    private bool isShow = true;
    private string Value;

    /// <summary>
    /// 显示文本
    /// </summary>
    public void SetValue(string value)
    {
        Value = value;
        Txt_TipsValue.text = value;
    }

    /// <summary>
    /// 飘一条提示，播完动画回池子
    /// </summary>
    public void ShowTips(string value)
    {
        SetValue(value);
        animation.Play();
        StartCoroutine(BackPool());
    }

    IEnumerator BackPool()
    {
        // Waits 1.3 times the clip length in real time, so a 2 s clip returns after 2.6 s, even
        // while the game's time scale is 0.
        yield return new WaitForSecondsRealtime(animation.clip.length * 1.3f);
        ObjectPool_Mgr.Instance.BackPool("Item_Tips", gameObject);
    }
}
