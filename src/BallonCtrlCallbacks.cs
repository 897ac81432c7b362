/// <summary>
/// 气球小游戏回调
/// </summary>
public delegate void BallonCtrlCallbacks();
