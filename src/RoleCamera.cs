/*
 * Camera singleton near the player. Awake caches its Camera; GetView reads the live field of view,
 * and GetBaseView returns a stored base value. FreeView only raises the isFreeView flag that
 * Role.Wait sets.
 */
using DG.Tweening;
using UnityEngine;

public class RoleCamera : UnitySingleton<RoleCamera>
{
	private Transform role;

	private Transform Tran;

	public int state;

	private Transform OldTran;

	private Quaternion OldRotation;

	private Camera camer;

	public Transform FirstStu;

	private bool isOther;

	private float baseValue;

	public float teacherView;

	public bool isToTeacher;

	private TweenCallback OnCompleteAction;

	private bool isMove;

	private Transform MoveTarget;

	private bool isAutoBack;

	private float stayTime;

	private float stayTimeTotal;

	public bool isFreeView { get; set; }

	/// <summary>
	/// 摄像机取自自己的物体
	/// </summary>
	public override void Awake()
	{
		base.Awake();
		camer = GetComponent<Camera>();
	}

	public float GetBaseView()
	{
		return baseValue;
	}

	public float GetView()
	{
		return camer.fieldOfView;
	}

	public void FreeView()
	{
		isFreeView = true;
	}
}
