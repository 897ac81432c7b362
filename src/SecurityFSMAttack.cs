using UnityEngine;

public class SecurityFSMAttack : SecurityFSMBase
{

    BossAi target;
    bool Go;
    float AttackWait;
    float AttackOverTime;
    bool AttackOver;

    #region Public Method
    /// <summary>
    /// 销毁
    /// </summary>
    public override void OnDestroy()
    {
        base.OnDestroy();
    }
    #endregion
}
