using System;

/// <summary>
/// 存档：学生
/// </summary>
[Serializable]
public class DStudent
{
}
