using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class Item_BoxReward_UICtrl : UI_ctrl
{
    private Image Img_RewardIco;

    private Text Txt_AddNum;

    private Text Txt_AddType;

    private Animation animation;

    private bool isGo = false;
    private Transform target;

    public override void Awake()
    {
        base.Awake();
        InitComponent();
    }

    /// <summary>
    /// After 0.6 seconds isGo stays true for 20 waits of 0.3 seconds, about 6 seconds in all, on
    /// scaled time.
    /// </summary>
    IEnumerator Go()
    {
        yield return new WaitForSeconds(0.6f);
        isGo = true;
        for (int i = 0; i < 20; i++)
        {
            yield return new WaitForSeconds(0.3f);
        }

        isGo = false;
    }
}
