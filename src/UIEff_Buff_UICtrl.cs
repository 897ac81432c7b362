using UnityEngine;
using UnityEngine.UI;

public partial class UIEff_Buff_UICtrl : UI_ctrl
{
    //舞台灯加载的animator
    private Animator animator;
    private Image Img_Star;
    private Text Txt_Title;
    private Button Btn_Goon;
    private Text Txt_OK;


    private Transform Emp_Star;
    private bool isGo;
    private Transform target;
    /// <summary>
    /// base.Awake runs before InitComponent, so the base view setup is in place before components
    /// are looked up.
    /// </summary>
    public override void Awake()
    {
        base.Awake();
        InitComponent();
    }
}
