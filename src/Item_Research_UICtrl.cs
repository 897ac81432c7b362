using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class Item_Research_UICtrl : UI_ctrl
{
    /// <summary>
    /// ICO
    /// </summary>
    private Image Img_Ico;
    /// <summary>
    /// 科技等级
    /// </summary>
    private Text Txt_Level;
    /// <summary>
    /// 科技名称
    /// </summary>
    private Text Txt_Name;
    /// <summary>
    /// 科技数值
    /// </summary>
    private Text Txt_Value;
    /// <summary>
    /// 科技属性
    /// </summary>
    private Text Txt_Up;
    /// <summary>
    /// 科技升级金币
    /// </summary>
    private Text Txt_UpGold;
    /// <summary>
    /// 升级按钮
    /// </summary>
    private Button Btn_UpLevel;
    /// <summary>
    /// 保存的基础数据
    /// </summary>
    public int _index = 0;
    /// <summary>
    /// 当前数据
    /// </summary>
    private projectPro CurrData;
    /// <summary>
    /// 当前投资点数据
    /// </summary>
    private DProjectPay CurrDProjectPay;
    /// <summary>
    /// 自己的支线
    /// </summary>
    private List<projectPay> projectPays;
    /// <summary>
    /// 所需金币
    /// </summary>
    private double CostGold = 0;
    public override void OnInit()
    {
        base.OnInit();
        // Listeners are registered in OnInit, after the base init, so events sent earlier are not
        // received.
        InitEventLister();
    }
    private void PlayAudio()
    {
        // Uses the shared click sound, played as a one-shot through SoundMgr.
        UnitySingleton<SoundMgr>.Instance.play_one_shot("Sounds/UIOnClick.mp3", false);
    }
    /// <summary>
    /// 动画部件
    /// </summary>
    private Animation animation;
    /// <summary>
    /// 当前的地图
    /// </summary>
    private MapCreator currMap;
    /// <summary>
    /// 更新数据
    /// </summary>
    private void OnUpdateShow(string event_name, object udata)
    {
        // Every update event redraws the whole entry; the event name and payload are ignored.
        SetUIShow();
    }
    /// <summary>
    /// 点击选择某个课题
    /// </summary>
    /// <param name="event_name"></param>
    /// <param name="udata"></param>
    private void OnClickSelect(string event_name, object udata)
    {
        // While isCan is false a select event is dropped, so the button's handler does not run.
        if (isCan)
        {
            OnClickButton();
        }
    }
    /// <summary>
    /// Starts true, so selection works until something turns it off.
    /// </summary>
    private bool isCan=true;

    private void InitEventLister()
    {
    }

    private void SetUIShow()
    {
    }

    private void OnClickButton()
    {
    }
}
