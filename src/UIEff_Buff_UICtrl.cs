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
    /// base.Awake already binds the components; the InitComponent call here binds them again.
    /// </summary>
    public override void Awake()
    {
        base.Awake();
        InitComponent();
    }

    /// <summary>
    /// 显示得到的 buff，点继续后星星飞向 target
    /// </summary>
    public void SetData(string title, Transform target)
    {
        this.target = target;
        Txt_Title.text = title;
        Txt_OK.text = ConfigMgr.Instance.GetLanguage(101108);
        isGo = false;
    }

    /// <summary>
    /// 只飞一次星星，到了关闭
    /// </summary>
    private void OnClickGoon()
    {
        if (isGo)
            return;
        isGo = true;
        UIEff_Star_UICtrl star = Instantiate(Resources.Load<GameObject>("UI/UIEff_Star"), Emp_Star).GetComponent<UIEff_Star_UICtrl>();
        star.Fly(target, count => UI_manager.Instance.RemoveUIView(this));
    }
}
