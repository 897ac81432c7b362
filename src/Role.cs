/*
 * The player character, as a singleton that is not created automatically. Awake takes the Animator
 * and NavMeshAgent from the same object after the base singleton setup. Navigation is turned on
 * and off by enabling the agent, and the character is shown or hidden by activating its
 * GameObject. Wait plays the box idle pose, sets the destination twice one second apart, and then
 * gives the camera free view.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public partial class Role : UnitySingletonWithoutAutoCreateInstance<Role>
{
	public Rigidbody rig;

	private Animator animator;

	private int state;

	private float speed;

	public GameObject handle_item;

	private bool is_take;

	private bool isOnClick;

	private GameObject TouchItem;

	public MapCreator ItemScript;

	private CapsuleCollider collider;

	private GameObject TakeItemBuilding;

	private bool is_active;

	public NavMeshAgent nav;

	private List<GameObject> BoxList;

	private Transform SelfTrans;

	private Transform NavTarget;

	private Transform leisheyan;

	public SkinnedMeshRenderer meshRenderer;

	private Transform EffectPoint;

	private GameObject Effect;

	private GameObject boss;

	private GameObject SkinEff;

	private float CurrAddSpeed;

	private Transform NextTarget;

	private IEnumerator enumerator;

	private bool isDownUp;

	private float mMoveArg;

	private List<Collider> touchList;

	/// <summary>
	/// 动画和寻路取自自己的物体
	/// </summary>
	public override void Awake()
	{
		base.Awake();
		animator = GetComponent<Animator>();
		nav = GetComponent<NavMeshAgent>();
	}

	public bool IsTake()
	{
		return is_take;
	}

	public int GetState()
	{
		return state;
	}

	public bool RoleIsTake()
	{
		return is_take;
	}

	private IEnumerator KeepNav()
	{
		// Only waits two seconds and hands nothing back.
		yield return new WaitForSeconds(2f);
	}

	private void ChangeNav()
	{
		nav.enabled = true;
	}

	private IEnumerator Wait(Transform pos)
	{
		// Velocity is cleared before the agent is given the destination.
		rig.velocity = Vector3.zero;
		animator.Play("DeliveryBox_idle_1");
		nav.SetDestination(pos.position);
		yield return new WaitForSeconds(1f);
		animator.Play("DeliveryBox_idle_1");
		nav.SetDestination(pos.position);
		// After the second destination call, the camera goes back to free view through RoleCamera.
		RoleCamera.Instance.FreeView();
	}

	public void startTeacher()
	{
		// Only hides the role.
		HideRole();
	}

	public void ShowRole()
	{
		gameObject.SetActive(true);
	}

	public void HideRole()
	{
		gameObject.SetActive(false);
	}

	/// <summary>
	/// 停止/恢复寻路
	/// </summary>
	public void StopNav(bool isStop)
	{
		// true disables the agent, and false enables it again.
		nav.enabled = !isStop;
	}
}
