/// <summary>
/// 所有楼层的初始化
/// </summary>
public static class AllFloorAddSystem
{
    public static void AddAllFloorInit()
    {
    }
}
