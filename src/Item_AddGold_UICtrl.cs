/*
 * A pooled floating gold label. SetValue writes the same string into both texts, plays the
 * Animation, and starts Del, which returns the object to the "Emp_Add_Gold" pool once the clip is
 * over.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class Item_AddGold_UICtrl : UI_ctrl
{
    private Text Txt_GoldBase;
    private Text Txt_Gold;

    private RectTransform Root;
    private Camera UICamera;

    private Animation animation;
    public override void Awake()
    {
        base.Awake();
        InitComponent();

    }
    IEnumerator Del()
    {
        // The wait is 1.3 times the clip length in unscaled time, so a 0.8-second clip waits 1.04
        // seconds even when the game is paused.
        yield return new WaitForSecondsRealtime(animation.clip.length * 1.3f);

        ObjectPool_Mgr.Instance.BackPool("Emp_Add_Gold", gameObject);
    }

    /// <summary>
    /// 显示加的金币，播完动画回池子
    /// </summary>
    public void SetValue(string value)
    {
        Txt_GoldBase.text = value;
        Txt_Gold.text = value;
        animation.Play();
        StartCoroutine(Del());
    }

}
