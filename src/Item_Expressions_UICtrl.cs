using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 表情气泡
/// </summary>
public partial class Item_Expressions_UICtrl : UI_ctrl
{
    private Image Img_face;
    public override void Awake()
    {
        // The base Awake runs first, so Init can rely on whatever setup UI_ctrl does.
        base.Awake();
        // Init runs in Awake, so the bubble's references are in place before any caller shows it.
        Init();
    }
    private Transform CurrPos;
    private GameObject root;
    private RectTransform Root;
    private Camera UICamera;
    private RectTransform Img_show2;
    private RectTransform CurrRect;
    private bool isGo = false;
    private float CurrTime = 0;
    /// <summary>
    /// Two tweens are kept as fields so they can be reached again after they are started.
    /// </summary>
    private Tweener Tween1;
    private Tweener Tween2;
    private Text Txt_Value;
    private talkNote currTalkNote;
    private string talkValue;
    private string IcoName;
    private int talkIndex;
    private AIBase CurrAI;

    private void Init()
    {
    }
}
