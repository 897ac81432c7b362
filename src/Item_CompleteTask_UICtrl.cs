using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 窗体类
/// </summary>
public class Item_CompleteTask_UICtrl : UI_ctrl
{
    private Text Txt_TaskGold;
    private Text Txt_Task;

    private Animator animator;

    int LanguageID;



    bool isRun = false;

    /// <summary>
    /// 完成时数据停留
    /// </summary>
    bool isStay = false;
    float AddInterval = 0;
    /// <summary>
    /// Stay time of finished values; nothing reads it, Del() keeps the item 3 seconds.
    /// </summary>
    float StayTime = 2f;

    float addNum = 0;
    float rollNum = 0;

    private float CurrValue;
    private float TargetNum;
    /// <summary>
    /// Stays 3 seconds in real time, then if an animator exists plays "ToEnd" and waits 1 more
    /// second, before going back to the "Btn_Cash_Achievement" pool.
    /// </summary>
    IEnumerator Del()
    {
        yield return new WaitForSecondsRealtime(3);
        if (animator != null)
        {
            animator.SetTrigger("ToEnd");
            yield return new WaitForSecondsRealtime(1);
        }


        ObjectPool_Mgr.Instance.BackPool("Btn_Cash_Achievement", gameObject);
    }

    /// <summary>
    /// 显示做完的任务（语言表 id）和领到的金币，过一会回到对象池
    /// </summary>
    public void SetValue(int languageID, double gold)
    {
        LanguageID = languageID;
        TargetNum = (float)gold;
        Txt_Task.text = ConfigMgr.Instance.GetLanguage(LanguageID);
        Txt_TaskGold.text = "+" + TargetNum;
        StartCoroutine(Del());
    }
}
