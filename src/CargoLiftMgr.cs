using System.Collections.Generic;
using UnityEngine;

public class CargoLiftMgr : UnitySingleton<CargoLiftMgr>
{
    /// <summary>
    /// Keyed by floor number, one lift a floor. The field is public, so other code can change it
    /// outside these methods.
    /// </summary>
    public Dictionary<int, CargoLift> list = new Dictionary<int, CargoLift>();

    public GameObject prefab;  //预设
    /// <summary>
    /// 删除货梯
    /// </summary>
    /// <param name="Id"></param>
    public void DeleteCargoLift(int Id)
    {
        // A missing Id is ignored.
        list.Remove(Id);
    }
    /// <summary>
    /// 添加
    /// </summary>
    /// <param name="Id"></param>
    /// <param name="Lift"></param>
    public void AddCargoLift(int Id, CargoLift Lift)
    {
        // Dictionary.Add throws ArgumentException if the Id is already present.
        list.Add(Id, Lift);
    }
}
