/// <summary>
/// 系统配置
/// </summary>
public class SystemConfigData
{
}
