using UnityEngine;

/// <summary>
/// 货梯
/// </summary>
public class CargoLift : MonoBehaviour
{
}
