/// <summary>
/// 本地保存和提示用的键
/// </summary>
public static class KeyConstant
{
    public const string LocalSave_First = "LocalSave_First";
    public const string System_Initialize_Fail = "10001"; // 语言表 id
}
