using System;

/// <summary>
/// 存档：教室建筑
/// </summary>
[Serializable]
public class DBuild
{
}
