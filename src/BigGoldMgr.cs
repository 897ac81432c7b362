/*
 * A UnitySingleton that keeps a queue of BigGold objects and drone references; Init and
 * ShowBigGold have empty bodies, so calling them has no effect.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BigGoldMgr : UnitySingleton<BigGoldMgr>
{
    private Queue<BigGold> bigGoldQueue = new Queue<BigGold>();
    private FDdrones fDdrones = null;

    private FDdrones FirstDrone = null;

    protected DMap dMap;
    /// <summary>
    /// 初始化(读取表）
    /// </summary>
    public void Init()
    {
    }
    /// <summary>
    /// 在无人机场所提示
    /// </summary>
    public void ShowBigGold()
    {
    }
}
