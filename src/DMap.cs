/*
 * Serializable save record for one floor: student and drone counts, quests, pending events,
 * unpicked power and gold, rooms keyed by id, and research. The index of a DMap in GData.map is
 * its floor index. AddQuestValue and OnProgress work on questlst and questOverlst.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class DMap
{
    public int CurrFloor;
    public int droneCount;  // 无人机数量
    public int droneMaxCount;  // 最大的无人机数量
    public int studentCount;  // 学生数量
    public int studentMaxCount;  // 最大的学生数量包括所有的学生
    public int studentSpecialMaxCount;  // 委托学生数量
    public string CurrSpecialEvent;  //记录当前层触发的特殊事件
    public string CurrFloorEvent;//记录当前层正在发生的事件
    public List<string> WaitSpecialEvent;  // 记录当前层待触发的特殊事件
    public List<PowerData> CurrNoPickPower;//记录当前层未拾取的武霸之力
    public List< PowerData> CurrNoPickBigGold;//记录当前层未拾取的金币球个数
    public List<DStudent> StudentList;  // 学生数量
    public int ClassRoom;  // 选中的教室
    public int CurrDroneChargingTime = 0;  // 无人机充电时间
    public Dictionary<int, DClassRoom> roomList;
    public List<string> buildingNameList;
    public List<DQuest> questlst;
    public List<DQuest> questOverlst;
    public List<DQuest> StopQuestLst;  // 记录放弃的任务
    public List<string> WaitQuestLst;  // 记录当前层待触发的任务
    public int VipNum;//一楼VIP的数量
    public double AverageGold;//平均经济
    public int VipNum_1;//一楼VIP的数量
    /// <summary>
    /// Gathered together with GData.CommonResearchDic by GetResearchPays.
    /// </summary>
    public Dictionary<int, DProjectPay> CurrResearchDic;

    public int GetDroneChargingTime()
    {
        return CurrDroneChargingTime;
    }

    /// <summary>
    /// Adds both VIP counters.
    /// </summary>
    public int GetVipCount()
    {
        return VipNum_1 + VipNum;
    }

    public List<PowerData> GetNoPickBigGoldData()
    {
        return CurrNoPickBigGold;
    }

    public int GetStudentMax()
    {
        return studentMaxCount;
    }
    public int GettudentSpecialMax()
    {
        return studentSpecialMaxCount;
    }

    /// <summary>
    /// Adds the special student count to the normal count.
    /// </summary>
    public int GetStudentCount()
    {
        return studentCount + studentSpecialMaxCount;
    }

    public List<string> getBuildingNameList()
    {
        return this.buildingNameList;
    }

    public Dictionary<int, DClassRoom> getRoomList()
    {
        return this.roomList;
    }

    /// <summary>
    /// 本层建好的物品数
    /// </summary>
    public int GetBuildCount()
    {
        // Counts built item entries, not their levels; achievement progress sums levels instead.
        int count = 0;
        foreach (DClassRoom room in roomList.Values)
            count += room.buildItemList.Count;
        return count;
    }

    /// <summary>
    /// 本层各教室星级之和
    /// </summary>
    public int GetStarCount()
    {
        int star = 0;
        foreach (DClassRoom room in roomList.Values)
            star += room.CurrClassroomStar;
        return star;
    }
}
