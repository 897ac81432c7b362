/*
 * Shows a speech bubble with a face sprite and a localized line over a character, following an
 * anchor transform until a timer ends. Show picks the trigger's next line in rotation, pops the
 * bubble in with a DOTween scale and arms the timer. Update keeps the bubble on the anchor; when
 * the time is up it shrinks the bubble and then hands the anchor back to
 * MainUI_UICtrl.BackExpression. Awake runs Init, so root is set before any Show.
 */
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
        base.Awake();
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
    private Tweener Tween1;
    private Tweener Tween2;
    private Text Txt_Value;
    private talkNote currTalkNote;
    private string talkValue;
    private string IcoName;
    private int talkIndex;
    private AIBase CurrAI;

    /// <summary>
    /// 气泡的根节点，先缩到 0，显示时弹出
    /// </summary>
    private void Init()
    {
        root = gameObject;
        // Scale 0 keeps the bubble invisible until Show tweens it up to full size.
        root.transform.localScale = Vector3.zero;
    }

    /// <summary>
    /// 在角色的挂点 pos 上显示 trigger 这类对话（ConfigMgr.TalkDic）的下一句和它的表情 talkExpre，time 秒后收起
    /// </summary>
    public void Show(Transform pos, string trigger, float time)
    {
        // Killing both tweens lets a Show arriving during a pop-in or shrink start cleanly; a
        // killed shrink does not run its OnComplete, so the bubble is not handed back while it is
        // being reused.
        if (Tween1 != null)
            Tween1.Kill();
        if (Tween2 != null)
            Tween2.Kill();
        var talks = ConfigMgr.Instance.TalkDic[trigger];
        // talkIndex belongs to this bubble, so repeated shows cycle through the list: with 3 lines
        // it picks 0, 1, 2, 0 and so on.
        currTalkNote = talks[talkIndex % talks.Count];
        talkIndex++;
        IcoName = currTalkNote.talkExpre;
        Img_face.sprite = Resources.Load<Sprite>(IcoName);
        var sb = ConfigMgr.Instance.talkStringBuilder;
        sb.Clear();
        sb.Append(ConfigMgr.Instance.GetLanguage(currTalkNote.talkText));
        talkValue = sb.ToString();
        Txt_Value.text = talkValue;
        CurrPos = pos;
        CurrTime = time;
        isGo = true;
        root.SetActive(true);
        Tween1 = root.transform.DOScale(Vector3.one, 0.2f);
    }

    /// <summary>
    /// 跟着角色；时间到了缩回去，回到主界面的对象池
    /// </summary>
    private void Update()
    {
        if (!isGo)
            return;
        // The position is copied every frame, so the bubble tracks a moving character.
        root.transform.position = CurrPos.position;
        CurrTime -= Time.deltaTime;
        if (CurrTime > 0)
            return;
        // isGo is cleared before the shrink starts, so the hand-back is scheduled once per Show.
        isGo = false;
        Tween2 = root.transform.DOScale(Vector3.zero, 0.2f).OnComplete(() => GetComponentInParent<MainUI_UICtrl>().BackExpression(CurrPos));
    }
}
