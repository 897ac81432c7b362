/// <summary>
/// 签到项数据
/// </summary>
public class SignInItem
{
}
