using System;
using UnityEngine;

/// <summary>
/// 地图格子：绿框特效
/// </summary>
[Serializable]
public class MapCell
{
    /// <summary>
    /// Serializable so both references show in the owning component's Inspector.
    /// </summary>
    public GameObject EffCheckPrefab;
    public GameObject EffCheck;
}
