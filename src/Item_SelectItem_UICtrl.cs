using UnityEngine;
using UnityEngine.UI;

public partial class Item_SelectItem_UICtrl : UI_ctrl
{
    private Text Txt_SelectName;
    private Text Txt_SelectTips;
    private Text Txt_SelectGold;
    private Image Img_SelectIco;
    private GameObject Img_SelectTypeLine;
    private GameObject Img_StarBase;
    private Text Txt_No;
    private Image Img_StarProgress;
    private Text Txt_Star;

    private SelectItemData CurrData;
    private Button Btn_SelectItem;
    private Animator animator;
    private Animation BtnAnim;
    /// <summary>
    /// Starts at zero, the first floor index.
    /// </summary>
    private int CurrFloorIndex = 0;

    private bool canDo = true;
    private int teacherMaxLv = 0;
    /// <summary>
    /// Gold amounts are doubles so large costs do not overflow.
    /// </summary>
    private double CostGold = 0;

    private bool isHor = false;
    private int index = 0;
    private double CurrAddValue = 0;
    private double NextAddValue = 0;
    private GData CurrGDATA;
    private double CurrGold = 0;
    private int MaxCountOrLv = 0;
    private int CurrCountOrLv = 0;
    private DMap CurrMap;
    private bool isMax = false;
    private bool isFreeStudent = false;
    private int FreeStudentCount = 0;
    private itemPay prePay;
    private teacher preTeacher;
    private int starCount;
    private int preStarCount;
    private int CurrProgress = 0;
    private int MaxProgress = 0;
    /// <summary>
    /// 点击选择
    /// </summary>
    /// <param name="event_name"></param>
    /// <param name="udata"></param>
    void OnClickSelect(string event_name, object udata)
    {
        // Any select event sent to this item acts as a click on its button.
        OnClickButton();
    }
    private void PlayAudio(string name)
    {
        // The name is formatted as "Sounds/{name}.mp3"; "Click" gives "Sounds/Click.mp3".
        UnitySingleton<SoundMgr>.Instance.play_one_shot(string.Format("Sounds/{0}.mp3", name), false);
    }

    /// <summary>
    /// 建造或升级选中的物品：金币不够就提示，否则扣一次 CostGold 升一级
    /// </summary>
    private void OnClickButton()
    {
        PlayAudio("UIOnClick");
        if (isMax)
            return;
        if (CurrGDATA.Money < CostGold)
        {
            UnitySingleton<UI_manager>.Instance.ShowUIView<MainUI_UICtrl>().GoldNoEnough();
            return;
        }
        CurrGDATA.Money -= CostGold;
        CurrData.selectData.mapCreator.AddLevel(1);
        ConfigMgr.Instance.AddQuestValue(2, 1, CurrData.selectData.mapCreator.GetItemPro().id);
        SetData(CurrData);
    }

    /// <summary>
    /// 选中一个建造点：名字、星级和这次建造/升级的花费
    /// </summary>
    public void SetData(SelectItemData data)
    {
        CurrData = data;
        CurrGDATA = ConfigMgr.Instance._gdata;
        MapCreator map = data.selectData.mapCreator;
        CurrCountOrLv = map.GetLevel();
        MaxCountOrLv = map.GetItemPay().LvLimit;
        isMax = CurrCountOrLv >= MaxCountOrLv;
        CostGold = map.GetLevelUpGold(CurrCountOrLv);
        Txt_SelectName.text = ConfigMgr.Instance.GetLanguage(map.GetItemPro().itemName) + " Lv" + CurrCountOrLv;
        Txt_SelectGold.text = isMax ? "MAX" : CostGold.ToString("0");
        Txt_Star.text = map.GetCurrStar().ToString();
    }
}
