/// <summary>
/// 武霸值
/// </summary>
public class PowerMgr
{
    /// <summary>
    /// One shared instance, created when the class is first used.
    /// </summary>
    private static readonly PowerMgr instance = new PowerMgr();

    public static PowerMgr GetInstance()
    {
        return instance;
    }

    public void CalPowerTime()
    {
    }
}
