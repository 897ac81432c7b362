/*
 * Plays the teacher promotion scene. StartRoll locks the UI and starts the camera spin, which runs
 * through Roll in FixedUpdate while isStart is true. StopRoll slows the spin over two seconds.
 * SetValue then plays the promotion animations and swaps the seal sprite, and after a delay snaps
 * the camera back, unlocks the UI and hides it. StartRoll must run first because it sets
 * uI_UICtrl, Id and tempValue, which the later steps read.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public partial class TeacherAdvancedCtrl : MonoBehaviour
{
	public Animator TeaherAnimator;

	public Animator PromotionAnimator;

	public Animator PromotionAnimator2;

	public Animator SealAnim;

	public Animator LevelAnim;

	public Animator lvjue;

	public GameObject[] Levels;

	public ParticleSystem gunag;

	public ParticleSystem PowerupActivateBlue;

	public Transform Point;

	public Camera CurrCamera;

	/// <summary>
	/// Total angle turned; Roll writes it straight into the camera's y rotation.
	/// </summary>
	private float addAngle;

	private bool isStart;

	private float speed = 100f;

	private TeacherAdvancedUI_UICtrl uI_UICtrl;

	private string Id;

	public SkinnedMeshRenderer meshRenderer;

	public SpriteRenderer CurrYin;

	public Transform ValuePos;

	public float tempValue;

	public void ChangeRollSpeed(int speedValue)
	{
		// Example: 3 gives 33.3 degrees per second.
		speed = 100f / speedValue;
	}

	public void PlayTeacherAnim(string name)
	{
		TeaherAnimator.Play(name, 0);
	}

	public void PlayPromotionAnim(string name)
	{
		PromotionAnimator.Play(name, 0);
	}

	public void PlayPromotionAnim2(string name)
	{
		PromotionAnimator2.Play(name, 0);
	}

	public void PlaySealAnim(string name)
	{
		SealAnim.Play(name, 0);
	}

	public void PlayLevelAnim(string name)
	{
		LevelAnim.Play(name, 0);
	}

	/// <summary>
	/// 进阶界面打开：接上界面，锁住点击，相机转起来，记下这次的加成 value
	/// </summary>
	public void StartRoll(TeacherAdvancedUI_UICtrl ui, string id, float value)
	{
		uI_UICtrl = ui;
		Id = id;
		tempValue = value;
		// unLock and the disabled raycaster block clicks until SetValue's tween completes.
		ui.unLock.SetActive(true);
		ui.GetComponent<GraphicRaycaster>().enabled = false;
		lvjue.gameObject.SetActive(true);
		isStart = true;
		StartCoroutine(StopRoll());
	}

	/// <summary>
	/// 转速每 0.5 秒一档慢下来(100、50、33、25)，停下后播放正面(0)的进阶
	/// </summary>
	private IEnumerator StopRoll()
	{
		// Four steps of 0.5 s each, two seconds of slowing in total.
		for (int i = 1; i <= 4; i++)
		{
			ChangeRollSpeed(i);
			yield return new WaitForSeconds(0.5f);
		}
		isStart = false;
		// proValue is always 0 from this call, and valueData is tempValue itself.
		StartCoroutine(SetValue(0, Id, tempValue));
	}

	private void FixedUpdate()
	{
		if (isStart)
		{
			Roll();
		}
	}

	private IEnumerator SetValue(int proValue, string name, float valueData)
	{
		// When tempValue is 0 the coroutine does nothing.
		if (tempValue != 0f)
		{
			if (tempValue < 0f)
			{
				// A negative value is flipped; since valueData equals tempValue here, -3 becomes
				// 3.
				valueData = 0f - valueData;
			}
			Vector3 vector = Vector3.zero;
			switch (proValue)
			{
			case 0:
				vector = new Vector3(100f, 0f, 0f);
				PlayPromotionAnim("teacher_qingjuexing_1");
				// Only levels where level % lvPow is 2 also get the second animation and the
				// particle burst; for example, lvPow 5 picks levels 2, 7 and 12.
				if (uI_UICtrl.level % uI_UICtrl.lvPow == 2)
				{
					PlayPromotionAnim2("xiaofeng_1");
					PowerupActivateBlue.gameObject.SetActive(true);
					PowerupActivateBlue.Play();
				}
				break;
			case 1:
				for (int i = 0; i < Levels.Length; i++)
				{
					Levels[i].SetActive(false);
				}
				// All Levels objects are hidden, then the one at CameraCtrl.Level1[proValue] is
				// shown.
				Levels[CurrCamera.GetComponent<CameraCtrl>().Level1[proValue]].SetActive(true);
				vector = new Vector3(-100f, 0f, 0f);
				PlayPromotionAnim("teacher_qingjuexing_0");
				if (uI_UICtrl.level % uI_UICtrl.lvPow == 2)
				{
					PlayPromotionAnim2("xiaofeng_0");
					PowerupActivateBlue.gameObject.SetActive(true);
					PowerupActivateBlue.Play();
				}
				break;
			case 2:
				for (int j = 0; j < Levels.Length; j++)
				{
					Levels[j].SetActive(false);
				}
				
				Levels[CurrCamera.GetComponent<CameraCtrl>().Level1[proValue]].SetActive(true);
				vector = new Vector3(0f, 0f, 100f);
				PlayPromotionAnim("teacher_qingjuexing_2");
				if (uI_UICtrl.level % uI_UICtrl.lvPow == 2)
				{
					PlayPromotionAnim2("xiaofeng_2");
					PowerupActivateBlue.gameObject.SetActive(true);
					PowerupActivateBlue.Play();
				}
				MonoBehaviour.print("*************************" + valueData);
				for (int k = 0; k < Levels.Length; k++)
				{
					Levels[k].SetActive(false);
				}
				Levels[CurrCamera.GetComponent<CameraCtrl>().Level2[valueData]].SetActive(true);
				break;
			case 3:
				for (int l = 0; l < Levels.Length; l++)
				{
					Levels[l].SetActive(false);
				}
				Levels[CurrCamera.GetComponent<CameraCtrl>().Level1[proValue]].SetActive(true);
				vector = new Vector3(0f, 0f, -100f);
				PlayPromotionAnim("teacher_qingjuexing_3");
				if (uI_UICtrl.level % uI_UICtrl.lvPow == 2)
				{
					PlayPromotionAnim2("xiaofeng_3");
					PowerupActivateBlue.gameObject.SetActive(true);
					PowerupActivateBlue.Play();
				}
				break;
			}
			// The seal sprite path is Material/teacher/ followed by the id passed to StartRoll.
			CurrYin.sprite = Resources.Load<Sprite>("Material/teacher/" + name);
			PlaySealAnim("WP_baiguochao_2");
			yield return new WaitForSeconds(1f);
			// A 0.01 s tween snaps the camera rotation back. When it completes, the UI is
			// unlocked, the close listener is added, and the effect and the UI are hidden.
			CurrCamera.transform.DOLocalRotate(new Vector3(0f, 0f, 0f), 0.01f).OnComplete(delegate
			{
				uI_UICtrl.unLock.SetActive(false);
				uI_UICtrl.gameObject.GetComponent<GraphicRaycaster>().enabled = true;
				uI_UICtrl.btnColse.onClick.AddListener(uI_UICtrl.OnClickColse);
				lvjue.gameObject.SetActive(false);
				uI_UICtrl.gameObject.SetActive(false);
			});
			// Waits past the tween, then resets both promotion animators to idle.
			yield return new WaitForSeconds(0.1f);
			PlayPromotionAnim("idle");
			PlayPromotionAnim2("idle");
		}
	}

	/// <summary>
	/// 相机每个物理帧绕 y 轴转 speed 度/秒，addAngle 记下转过的角度
	/// </summary>
	private void Roll()
	{
		// Uses the fixed timestep, so the spin rate does not depend on frame rate; for example,
		// speed 50 at 0.02 s adds 1 degree per step.
		addAngle += speed * Time.fixedDeltaTime;
		CurrCamera.transform.localEulerAngles = new Vector3(0f, addAngle, 0f);
	}
}
