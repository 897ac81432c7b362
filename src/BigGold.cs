/*
 * Declares a MonoBehaviour's launch settings (speed, angle, gravity) and its per-instance flags,
 * index, floor and amount; no methods act on them here.
 */
using UnityEngine;




public class BigGold : MonoBehaviour
{


    /// <summary>
    /// 探头射出速度
    /// </summary>
    public float Power = 1f;

    /// <summary>
    /// 探头射出角度，跟马路平行则为0
    /// </summary>
    public float Angle = 60;

    public float Gravity = -9.8f;//重力

    //记录时间用
    private float dTime;

    private bool isGo;

    private Transform RoleTrans;

    private bool RunToRole;

    public int index { get; set; }

    private int floor = 0;

    private bool isNew = false;
    //增加的钱
    private double addGold = 0;

    int adsorbentDis = 10;

    private bool isOver = false;
}
