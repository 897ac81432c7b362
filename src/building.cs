/// <summary>
/// floor 表的 building 列里的一项：建筑编号和数量上限（表里写作 buildID:countLimit，用 | 分隔）
/// </summary>
public class building
{
    public int buildID;
    public int countLimit;
}
