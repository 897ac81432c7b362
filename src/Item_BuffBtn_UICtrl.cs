using DG.Tweening;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class Item_BuffBtn_UICtrl : UI_ctrl
{

    string BuffName;

    List<BuffData> buffDatas;

    private Text Txt_BuffBtn;
    private Button button;
    private GameObject Img_GetBase;
    private Text Txt_CanGet;
    private GameObject Img_Finger;

    Image icon;
    GameObject Img_TimeBase;

    float CurrTime = 0;
    bool isGo = false;

    int BuffTime = 0;     //当前buff 剩余时间
    /// <summary>
    /// Time saved up, kept apart from the remaining time.
    /// </summary>
    int SaveTime = 0;     //积累时间

    Image Img_Icon;

    bool isShowFinger = false;
    float showFingerTime = 0;
    public override void Awake()
    {
        base.Awake();
        InitComponent();
    }

    /// <summary>
    /// Init runs in Start, after every Awake, so components from InitComponent already exist.
    /// </summary>
    private void Start()
    {
        Init();
    }

    private void Init()
    {
    }
}
