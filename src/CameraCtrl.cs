using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 相机上的等级映射：Level1 按进阶方向，Level2 按数值，得到 Levels 的下标
/// </summary>
public class CameraCtrl : MonoBehaviour
{
    public int[] Level1;
    public Dictionary<float, int> Level2;
}
