/// <summary>
/// 气球小游戏状态
/// </summary>
public enum BallonGameStatus
{
    Ready,
    Playing
}
