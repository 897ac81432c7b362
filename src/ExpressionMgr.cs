using UnityEngine;

public class ExpressionMgr : UnitySingleton<ExpressionMgr>
{
    private bool isCanShow;
    private bool isGo;
    private float CurrTime;
    private Camera MainCamera;
}
