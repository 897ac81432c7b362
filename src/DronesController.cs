/*
 * Declares the state of a drone controller: the drone list and waiting list, a capacity and
 * counts, charging times, a progress bar transform, a gold point and an angle pair.
 * SetCurrFirstTime is its only method, and it stores the given time in currFirstTime.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using BehaviorDesigner.Runtime;
using DG.Tweening.Plugins.Core.PathCore;


public class DronesController : MonoBehaviour
{

    private int layer;

    //数组
    private List<Drone> drones;

    private Animator animator;

    private CargoLift m_lift;

    private int MaxNum;

    private int LeftNum;

    private int OutNum;

    //等待的队列
    List<Drone> WaitDrones = new List<Drone>();

    public TextMesh numberText;

    private FDdrones fDdrones;

    private DMap dMap;

    /// <summary>
    /// 进度条
    /// </summary>
    public Transform Tran_Progress;

    /// <summary>
    /// 当前充电时间
    /// </summary>
    private int CurrDroneChargingTime = 0;
    private float CurrDroneTime = 0;

    /// <summary>
    /// 最大充电时间
    /// </summary>
    private int MaxDroneChargingTime = 0;

    public Transform GoldPoint;
    List<PowerData> addGoldLst;

    public float minAngle;
    public float maxAngle;

    /// <summary>
    /// 其第一部出动的时间，出动就消耗钱
    /// </summary>
    public float currFirstTime = 0;
    public void SetCurrFirstTime(float time)
    {
        currFirstTime = time;
    }

    private float checktime = 0;
    private float time = 0;

    private bool isCharging;
}
