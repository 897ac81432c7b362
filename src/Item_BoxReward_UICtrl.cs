/*
 * Animates one reward from an achievement box. SetData shows "+amount", stores the target and
 * starts Go. Go waits 0.6 seconds, then sets isGo so that Update pulls the item toward the target.
 * After 20 × 0.3 = 6 more seconds it clears the flag and destroys the object.
 */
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

    IEnumerator Go()
    {
        yield return new WaitForSeconds(0.6f);
        isGo = true;
        for (int i = 0; i < 20; i++)
        {
            yield return new WaitForSeconds(0.3f);
        }

        isGo = false;
        Destroy(gameObject);
    }

    /// <summary>
    /// 宝箱的一项奖励：显示数量，停一下后飞向 target(Go)，飞完销毁
    /// </summary>
    public void SetData(acrewbox data, Transform target)
    {
        // Update reads this transform every frame while isGo is set, so the target must outlive
        // the 6.6-second animation.
        this.target = target;
        Txt_AddNum.text = "+" + data.rewCount.ToString("0");
        StartCoroutine(Go());
    }

    /// <summary>
    /// isGo 时往 target 飞
    /// </summary>
    private void Update()
    {
        // Each frame covers a fifth of the remaining distance, so the item eases in without
        // overshooting. Its speed follows the frame rate.
        if (isGo)
            transform.position = Vector3.Lerp(transform.position, target.position, 0.2f);
    }
}
