using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 通用物品
/// </summary>
public partial class Item_InsertEvent_UICtrl : UI_ctrl
{
    private Button Btn_EventIco;
    private Image Img_EventTime;
    private Image Img_EventIco;
    private Text Txt_EventName;
    private Button Img_BG;
    private Text Txt_EventValue;
    private string EventKey;
    private string EventTIps;
    private Animator animator;
    private GameObject Img_Finger;
    private string titleIcoName;
    private int index;
    /// <summary>
    /// Stored as a double, so large gold amounts are held without int overflow.
    /// </summary>
    private double GetFatherGold;
    private float currTime;
    private float MaxTime;
    private float CurrSecTime;
    private bool isGo;
    private void PlayAudio()
    {
        // Plays the click sound as a one-shot through the shared SoundMgr; the path is relative to
        // the sound loader.
        UnitySingleton<SoundMgr>.Instance.play_one_shot("Sounds/UIOnClick.mp3", false);
    }
    private void ClickEvent()
    {
        // Passes false to OnClickEvent; other callers may pass true to get different handling.
        OnClickEvent(false);
    }

    private void OnClickEvent(bool isAd)
    {
    }
}
