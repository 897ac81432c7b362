using UnityEngine;

/// <summary>
/// 电梯
/// </summary>
public class TheElevator : MonoBehaviour
{
}
