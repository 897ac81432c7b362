/// <summary>
/// 读取存档里的 buff
/// </summary>
public class BuffHandler
{
    public void LoadBuffData()
    {
    }
}
