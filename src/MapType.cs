/// <summary>
/// 建造点类型
/// </summary>
public enum MapType
{
    One,
    Two,
}
