/*
 * Builds every floor in the floor config at startup. For each floor it instantiates the floor
 * prefab and registers the reception, drone controller and cargo lift with their managers. It then
 * ties each classroom and its build points to the floor's save data, creating an empty save entry
 * for any room that has none. Only after all floors exist does it fire the quest, map and
 * floor-attribute events, start recruiting and restore a saved boss.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 所有楼层的初始化
/// </summary>
public static class AllFloorAddSystem
{
    public static void AddAllFloorInit()
    {
        GData gdata = ConfigMgr.Instance._gdata;
        // 每层的场景物体来自楼层视图 Map/Floor<id>：教室(Classroom<id>)接上本层存档，没有存档的教室
        // 新建一份，建造点(Item<itemPro id>)接上它所在的教室
        foreach (floor f in ConfigMgr.Instance._floor)
        {
            // gdata.map is indexed from zero while floorID counts from one, so floor 1 uses
            // map[0]. A floorID beyond the array's length throws.
            DMap dMap = gdata.map[f.floorID - 1];
            GameObject floorObj = Object.Instantiate(Resources.Load<GameObject>("Map/Floor" + f.floorID));
            floorObj.name = "Floor" + f.floorID;
            // 本层的接待处交给楼层AI
            AiMgr.Instance.AddReception(f.floorID, floorObj.transform.Find("Reception").position);
            // 本层的无人机和货梯登记到各自的管理器
            DroneMgr.Instance.AddDronesController(f.floorID, floorObj.GetComponentInChildren<DronesController>());
            CargoLiftMgr.Instance.AddCargoLift(f.floorID, floorObj.GetComponentInChildren<CargoLift>());
            // Passing true also collects inactive classrooms, so rooms that are hidden still get
            // wired.
            foreach (ClassroomCtrl room in floorObj.GetComponentsInChildren<ClassroomCtrl>(true))
            {
                room.floor = f.floorID;
                // The room id is the text after "Classroom" in the object name, so Classroom12
                // gives 12. A name with no number there makes int.Parse throw.
                room.classId = int.Parse(room.name.Substring("Classroom".Length));
                room.Emp_ValuePos = room.transform.Find("Emp_ValuePos").gameObject;
                // Entries already loaded from the save are kept as they are; only missing rooms
                // get fresh, empty dictionaries.
                if (!dMap.roomList.ContainsKey(room.classId))
                    dMap.roomList[room.classId] = new DClassRoom() { id = room.classId, floor = f.floorID, buildItemList = new Dictionary<string, DItem>(), buildingItemList = new Dictionary<string, DBuild>(), ExtraGoldDic = new Dictionary<string, double>(), CurrTeaacherStarAddGoldDic = new Dictionary<int, double>() };
                room.mapCreators = room.GetComponentsInChildren<MapCreator>(true);
                foreach (MapCreator map in room.mapCreators)
                {
                    map.classRoom = room.classId;
                    map.dMap = dMap;
                    // Every build point in a room shares the same DClassRoom object from the
                    // floor's roomList, so a change made through one build point is seen by all of
                    // them.
                    map.ClassRoom = dMap.roomList[room.classId];
                    // Every build point is set to MapType.Two here, whatever value the prefab
                    // held.
                    map.CurrMapType = MapType.Two;
                }
            }
        }
        // Each unlocked floor reports its quests ready, then the map and the floors' attributes.
        for (int i = 0; i < gdata.map.Length; i++)
        {
            // CurrFloor above zero marks an unlocked floor. The event name is eReadlyQuest plus
            // the zero-based index, so the first floor fires eReadlyQuest0.
            if (gdata.map[i].CurrFloor > 0)
                EventMgr.Instance.Emit(GameEvent.eReadlyQuest + i, i);
        }
        EventMgr.Instance.Emit(GameEvent.eCreateMap, null);
        EventMgr.Instance.Emit(GameEvent.eAllFloorAttr, null);
        // 已解锁的楼层开始招生；存档里的 boss 回来
        AiMgr.Instance.RecuitStudent();
        if (gdata.boss != null)
            AiMgr.Instance.LoadBoss(gdata.boss);
    }
}
