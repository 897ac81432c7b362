using UnityEngine;

/// <summary>
/// 无人机
/// </summary>
public class Drone : MonoBehaviour
{
}
