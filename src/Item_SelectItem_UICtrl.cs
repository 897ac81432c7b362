/*
 * Panel for the selected build point: shows its name, level and star count and the cost of the
 * next step, and spends gold on that step. SetData reads the point's MapCreator. Lecterns go to
 * SetTeacher, which counts levels through teacher rows; other items use their own level and
 * LvLimit. OnClickButton charges CostGold, raises the teacher level or the item level, and calls
 * SetData again so the new price shows.
 */
using System.Collections.Generic;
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
    private int CurrFloorIndex = 0;

    private bool canDo = true;
    private int teacherMaxLv = 0;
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
        OnClickButton();
    }
    private void PlayAudio(string name)
    {
        UnitySingleton<SoundMgr>.Instance.play_one_shot(string.Format("Sounds/{0}.mp3", name), false);
    }

    /// <summary>
    /// 建造或升级选中的物品(讲台是招聘或升级老师，升级时播放老师进阶)：金币不够就提示，否则扣一次 CostGold 升一级
    /// </summary>
    private void OnClickButton()
    {
        PlayAudio("UIOnClick");
        // At the cap, only the click sound plays.
        if (isMax)
            return;
        if (CurrGDATA.Money < CostGold)
        {
            UnitySingleton<UI_manager>.Instance.ShowUIView<MainUI_UICtrl>().GoldNoEnough();
            return;
        }
        CurrGDATA.Money -= CostGold;
        MapCreator map = CurrData.selectData.mapCreator;
        // A point with a teacher raises the teacher by the next row's gold bonus instead of
        // raising the item level by one.
        if (map.is_have_teacher)
        {
            map.AddTeacherLevel(NextAddValue);
            // The advancement panel gets the new level, the cap and the bonus gain, e.g. a bonus
            // going from 10 to 15 shows 5. It is skipped when the level before the click was 0.
            if (CurrCountOrLv > 0)
                UnitySingleton<UI_manager>.Instance.ShowUIView<TeacherAdvancedUI_UICtrl>().SetData(CurrCountOrLv + 1, teacherMaxLv, (float)(NextAddValue - CurrAddValue));
        }
        else
            map.AddLevel(1);
        // Redrawing recomputes CostGold and isMax from the raised level, so the next click is
        // charged the next price.
        SetData(CurrData);
    }

    /// <summary>
    /// 按选中建造点现在的等级重画(升星之后)
    /// </summary>
    public void Refresh()
    {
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
        if (map.is_have_teacher)
            SetTeacher(map);
        else
        {
            CurrCountOrLv = map.GetLevel();
            MaxCountOrLv = map.GetItemPay().LvLimit;
            CostGold = map.GetLevelUpGold(CurrCountOrLv);
        }
        // Example: level 5 with LvLimit 5 shows MAX, and OnClickButton stops charging.
        isMax = CurrCountOrLv >= MaxCountOrLv;
        Txt_SelectName.text = ConfigMgr.Instance.GetLanguage(map.GetItemPro().itemName) + " Lv" + CurrCountOrLv;
        Txt_SelectGold.text = isMax ? "MAX" : CostGold.ToString("0");
        Txt_Star.text = map.GetCurrStar().ToString();
    }

    /// <summary>
    /// 讲台：等级是本教室的老师等级(最高 teacherMaxLv)；没有老师按 recruitTeacher 招聘，之后按下一级 teacher 行升级
    /// </summary>
    private void SetTeacher(MapCreator map)
    {
        DClassRoom room = map.ClassRoom;
        List<teacher> rows = ConfigMgr.Instance._teacher.FindAll(t => t.floorID == map.Fid && t.classID == map.Rid);
        // The cap is the number of teacher rows for this floor and classroom, e.g. 4 rows makes
        // level 4 the top.
        teacherMaxLv = MaxCountOrLv = rows.Count;
        CurrCountOrLv = room.teacherLv;
        preTeacher = rows.Find(t => t.teacherLevel == CurrCountOrLv);
        teacher next = rows.Find(t => t.teacherLevel == CurrCountOrLv + 1);
        CurrAddValue = preTeacher == null ? 0 : preTeacher.MakeGoldBonus;
        // With no next row, the next bonus equals the current one, so the gain is 0.
        NextAddValue = next == null ? CurrAddValue : next.MakeGoldBonus;
        // Before a teacher is hired, the cost is the recruitTeacher row for this lectern's item
        // id; after that it is the next teacher row's payGold, or 0 at the top.
        CostGold = !room.isHaveTeacher ? ConfigMgr.Instance._recruitTeacher.Find(r => r.lecternID == map.GetItemPro().id).payGold : next == null ? 0 : next.payGold;
    }
}
