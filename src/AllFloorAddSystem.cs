/// <summary>
/// 所有楼层的初始化
/// </summary>
public static class AllFloorAddSystem
{
    public static void AddAllFloorInit()
    {
        GData gdata = ConfigMgr.Instance._gdata;
        // Each unlocked floor reports its quests ready, then the map and the floors' attributes.
        for (int i = 0; i < gdata.map.Length; i++)
        {
            if (gdata.map[i].CurrFloor > 0)
                EventMgr.Instance.Emit(GameEvent.eReadlyQuest + i, i);
        }
        EventMgr.Instance.Emit(GameEvent.eCreateMap, null);
        EventMgr.Instance.Emit(GameEvent.eAllFloorAttr, null);
    }
}
