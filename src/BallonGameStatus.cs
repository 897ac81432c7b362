/// <summary>
/// 气球小游戏状态
/// </summary>
public enum BallonGameStatus
{
    Ready,
    Playing,
    //体力耗尽，等复活或放弃
    Lose
}
