using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public partial class UIEff_Star_UICtrl : UI_ctrl
{
    private RectTransform Img_Star;
    private System.Action<int> action;
    int count;
    /// <summary>
    /// Image kept apart from the RectTransform Img_Star.
    /// </summary>
    Image Img_Star2;
}
