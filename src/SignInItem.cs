/// <summary>
/// 签到项数据
/// </summary>
public class SignInItem
{
    public int day;      //第几天
    public int reward;   //奖励金币
    public bool isGet;   //是否已经签到
}
