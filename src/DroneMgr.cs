using System.Collections.Generic;
using UnityEngine;

public class DroneMgr : UnitySingleton<DroneMgr>
{
    /// <summary>
    /// Drone controllers keyed by ID; adding the same ID twice throws.
    /// </summary>
    public Dictionary<int, DronesController> list = new Dictionary<int, DronesController>();
    /// <summary>
    /// 无人机群
    /// </summary>
    public List<GameObject> DroneList = new List<GameObject>();

    /// <summary>
    /// 无人机预制体
    /// </summary>
    private GameObject prefab;

    /// <summary>
    /// 移除无人机
    /// </summary>
    /// <param name="Id"></param>
    public void DeleteDronesController(int Id)
    {
        list.Remove(Id);
    }

    /// <summary>
    /// 添加无人机
    /// </summary>
    /// <param name="Id"></param>
    /// <param name="Controller"></param>
    public void AddDronesController(int Id, DronesController Controller)
    {
        // Dictionary.Add throws if this ID is already registered.
        list.Add(Id, Controller);
    }
    public void DeleteDrone(GameObject drone)
    {
        DroneList.Remove(drone);
    }
}
