using DG.Tweening;
using UnityEngine;
using DG.Tweening.Core;
using BehaviorDesigner.Runtime.Tasks.Unity.UnityTransform;


public class EnergyObj : MonoBehaviour
{
    private bool mIsShowing = false;
    private int mRotateDir;
    /// <summary>
    /// 重力参数
    /// </summary>
    private float mGravaty = -9.8f;
    /// <summary>
    /// 角色地面高度
    /// </summary>
    private float mGoundY;

    private float upSpeed = 0.5f;
    /// <summary>
    /// x轴方向移动
    /// </summary>
    private float mMoveX;
    /// <summary>
    /// z轴方向移动
    /// </summary>
    private float mMoveZ;
    /// <summary>
    /// 水平方向速度
    /// </summary>
    private float mHorizonSpeed;

    //是否在飞行
    private bool mIsFlying;

    //层数
    private int floor;

    //获取的PowerIndex
    private int PowerIndex;

    private Animator mAnimator;

    private void Awake()
    {
        // Cached once in Awake so later code skips repeated lookups; it stays null when no
        // Animator is attached.
        mAnimator = GetComponent<Animator>();
    }


    private bool isShowTip = false;
}
