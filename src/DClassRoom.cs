/*
 * Serializable save record for one classroom: teacher level, star and experience, built items, and
 * the gold bonuses RefreshMoneyAdd adds each second. teacherAddGold, ExtraGold and ProAddGold are
 * added together per room in that sum.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class DClassRoom
{
    public int id;
    public int floor;  // 楼层
    public bool isHaveTeacher;  // 该教室是否有老师
    public bool isHaveCubeBuild;  // 该教室是否用过cube建造
    public int teacherLv;  // 教室老师等级
    public int teacherStar;  // 教室老师星
    public int CurrteacherStarExp; // 老师经验
    public int CurrTeacherUpCount; // 记录老师升级的临时次数
    public int CurrClassroomStar;  // 记录教室的实际星级
    public Dictionary<int, double> CurrTeaacherStarAddGoldDic;  // 老师星级对应加成
    public double teacherAddGold;  // 老师加成经济
    public Dictionary<string, DItem> buildItemList;
    public Dictionary<string, DBuild> buildingItemList;
    public Dictionary<string, double> ExtraGoldDic;
    public double ExtraGold;  // 额外加成经济
    public double ProAddGold;  // 项目加成经济
    /// <summary>
    /// Sets or overwrites the named entry only; the ExtraGold field that RefreshMoneyAdd reads is
    /// separate.
    /// </summary>
    public void SetOrAddExtraGold(string name,double gold)
    {
        ExtraGoldDic[name] = gold;
    }
    /// <summary>
    /// AddResearchDays passes the total research bonus for this room's floor, replacing any earlier
    /// value.
    /// </summary>
    public void SetProAddGold(double gold)
    {
        this.ProAddGold = gold;
    }
    public double GetProAddGold()
    {
        return this.ProAddGold;
    }
    public int GetCurrTeacherUpCount()
    {
        return this.CurrTeacherUpCount;
    }
    public int GetTeacherExp()
    {
        return CurrteacherStarExp;
    }

    public int GetTeacherStar()
    {
        return teacherStar;
    }

    public Dictionary<string, DItem> getBuildList()
    {
        return this.buildItemList;
    }

    public Dictionary<string, DBuild> getBuildingList()
    {
        return this.buildingItemList;
    }

    public void delteBuilding(string uid)
    {
        this.buildingItemList.Remove(uid);
    }

}
