/*
 * A pooled floating label for gold gained. SetValue sets the text, plays the Animation and starts
 * BackPool, which waits and then returns the object to the "Emp_Get_Gold" pool.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class Item_AddGetGold_UICtrl : UI_ctrl
{
    private Text Text_Value;

    private Animation animation;
    public override void Awake()
    {
        base.Awake();
        InitComponent();
    }

    IEnumerator BackPool()
    {
        // Real time ignores Time.timeScale. The 1.3 factor leaves slack after the clip, so a
        // 1-second clip waits 1.3 seconds.
        yield return new WaitForSecondsRealtime(animation.clip.length * 1.3f);
        ObjectPool_Mgr.Instance.BackPool("Emp_Get_Gold", gameObject);
    }

    /// <summary>
    /// 显示获取的金币，播完动画回池子
    /// </summary>
    public void SetValue(string value)
    {
        Text_Value.text = value;
        animation.Play();
        StartCoroutine(BackPool());
    }
}
