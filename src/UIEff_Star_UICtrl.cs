/*
 * Moves one star to a target: Fly tweens it to the target's world position in half a second, then
 * hands the arrival count to the callback and destroys the star.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public partial class UIEff_Star_UICtrl : UI_ctrl
{
    private RectTransform Img_Star;
    private System.Action<int> action;
    int count;
    Image Img_Star2;

    /// <summary>
    /// 星星飞到 target，到了把飞到的个数交给 action
    /// </summary>
    public void Fly(Transform target, System.Action<int> action)
    {
        this.action = action;
        Img_Star.DOMove(target.position, 0.5f).OnComplete(() =>
        {
            count++;
            this.action(count);
            Destroy(gameObject);
        });
    }
}
