/// <summary>
/// PEButtonScript 按钮类型(Inspector里设置)
/// </summary>
public enum ButtonTypes
{
}
