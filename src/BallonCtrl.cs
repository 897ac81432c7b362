/*
 * Drives the player side of the balloon mini-game through a status machine of Ready, Playing and
 * Lose. Switching to Playing starts the rotating platform; switching to Ready or Lose pauses it
 * and drops both shooting flags. While playing, Update drains one energy point per second and
 * damages the balloon that the detector picks, using the current attack. Awake stores its handlers
 * in the BallonLevelData on the same object, which calls back to start a level, refill energy
 * after an ad, or return to Ready. Each damaging normal hit adds one charge, and at chargeMax the
 * special attack and the combo animation start together.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public partial class BallonCtrl : MonoBehaviour
{
	public Camera cam;

	public BallonGameStatus gameStatus;

	private RotatePlatform rotatablePlatform;

	private GameObject rotatableIndicator;

	public GameObject player;

	private Animator playerAnim;

	public Animator camAnim;

	private float playerScreenY;

	private BallonLevelData levelCtr;

	public EnemyDetector enemyDetected;

	private GData CurrGdata;

	public string floorStr;

	private int laserEyeStat;

	public int energyRest;

	public int energyMax;

	public bool shooting;

	public bool SPshooting;

	public float axisX;

	public bool isRoll;

	private float shootingCounter;

	private Transform laserEye;

	public float att;

	public float baseAtt;

	public float baseSpAtt;

	public float SpAtt;

	public int lvAtt;

	public int lvSpAtt;

	public int charge;

	public int chargeMax;

	private bool loseTwice;

	public bool slowDown;

	public float aimLeastAngle;

	private float EnemyAimingAngle;

	private float LaserEyeScaleZOrigin;

	/// <summary>
	/// Sets SPshooting and swaps att to SpAtt for seven seconds, then restores the base values and
	/// the idle pose. Charge is zeroed at the start, so counting toward the next special begins
	/// again at once.
	/// </summary>
	public IEnumerator SpAttack()
	{
		SPshooting = true;
		att = SpAtt;
		charge = 0;
		yield return new WaitForSeconds(7f);
		att = baseAtt;
		SpAtt = baseSpAtt;
		playerAnim.SetInteger("Mode", 0);
		// A level won during the special has already put the status at Ready, so SwitchToStatus
		// would return early; StopShooting is used on that path to clear the flag.
		if (gameStatus == BallonGameStatus.Ready)
		{
			StopShooting();
		}
		else
		{
			SPshooting = false;
		}
	}

	/// <summary>
	/// Steps the animator Mode through 0..13 and then 14..23, with 0.2 s between steps: 13 waits
	/// plus 9 waits, about 4.4 s in total. It ends on Mode 1, which is still inside SpAttack's 7 s;
	/// SpAttack later sets Mode 0.
	/// </summary>
	public IEnumerator PlayComboLoop()
	{
		int i = 0;
		while (true)
		{
			playerAnim.SetInteger("Mode", i);
			i++;
			if (i > 13)
			{
				break;
			}
			yield return new WaitForSeconds(0.2f);
		}
		playerAnim.SetInteger("Mode", 16);
		while (true)
		{
			playerAnim.SetInteger("Mode", i);
			i++;
			if (i > 23)
			{
				break;
			}
			yield return new WaitForSeconds(0.2f);
		}
		playerAnim.SetInteger("Mode", 1);
	}

	/// <summary>
	/// Called from the lose screen's skill-up button. It clears the ad-recovery flag, so the next
	/// attempt can be offered a recovery again.
	/// </summary>
	private void SkillUp()
	{
		loseTwice = false;
		SwitchToStatus(BallonGameStatus.Ready);
	}

	/// <summary>
	/// 停止射击回到准备；大招在过关那一下放出时已在准备，SwitchToStatus 不再清它，这里清
	/// </summary>
	private void StopShooting()
	{
		SPshooting = false;
		SwitchToStatus(BallonGameStatus.Ready);
	}

	private void Resume()
	{
		SwitchToStatus(BallonGameStatus.Playing);
	}

	/// <summary>
	/// 准备、游戏中、失败：不在游戏中就停射击、停转台；回到准备时通知界面
	/// </summary>
	private void SwitchToStatus(BallonGameStatus status)
	{
		// Setting the same status again does nothing, so the Ready event is not sent twice and the
		// platform is not toggled again.
		if (gameStatus == status)
		{
			return;
		}
		gameStatus = status;
		if (status == BallonGameStatus.Playing)
		{
			rotatablePlatform.Play();
			return;
		}
		// Both Ready and Lose reach this point, so a held pointer or a running special stops
		// dealing damage.
		shooting = false;
		SPshooting = false;
		rotatablePlatform.Pause();
		if (status == BallonGameStatus.Ready)
		{
			UnitySingleton<EventMgr>.Instance.Emit("UIEvent_BallonReadyMiniGame", null);
		}
	}

	/// <summary>
	/// 按下开始射击（激光），放大招时动作由连击控制
	/// </summary>
	public void PointerDownCallback()
	{
		shooting = true;
		if (!SPshooting)
		{
			playerAnim.SetInteger("Mode", 1);
		}
	}

	/// <summary>
	/// Mirrors PointerDownCallback. The pose goes back to idle only outside the special, because
	/// during the special PlayComboLoop drives Mode.
	/// </summary>
	public void PointerUpCallback()
	{
		shooting = false;
		if (!SPshooting)
		{
			playerAnim.SetInteger("Mode", 0);
		}
	}

	//体力每秒消耗的计时
	private float energyCounter;

	/// <summary>
	/// Stores this object's handlers in BallonLevelData's delegate fields. The level data only
	/// invokes them, so these assignments must exist before any level starts or ends.
	/// </summary>
	private void Awake()
	{
		CurrGdata = ConfigMgr.Instance._gdata;
		levelCtr = GetComponent<BallonLevelData>();
		playerAnim = player.GetComponent<Animator>();
		//每关的时间（秒）、放大招需要的命中次数、转台一圈的秒数
		energyMax = 30;
		energyRest = energyMax;
		chargeMax = 10;
		rotatablePlatform.duration = 10f;
		levelCtr.startLevelCallback = StartLevelCallback;
		levelCtr.AdEnergyRecovery = AdEnergyRecovery;
		levelCtr.SkillUp = SkillUp;
		levelCtr.Ready = StopShooting;
		RefreshAtt();
	}

	/// <summary>
	/// 按存档的攻击、技能等级取 mgBallSpell 的攻击力
	/// </summary>
	public void RefreshAtt()
	{
		// Example: save levels 3 and 5 take spell1 from the level-3 spell row and spell2 from the
		// level-5 row.
		lvAtt = CurrGdata.BalloonAttLevel;
		lvSpAtt = CurrGdata.BalloonSpAttLevel;
		baseAtt = ConfigMgr.Instance.GetBallSpell(lvAtt).spell1;
		baseSpAtt = ConfigMgr.Instance.GetBallSpell(lvSpAtt).spell2;
		SpAtt = baseSpAtt;
		// If this runs during a special, att switches to the new SpAtt at once; otherwise it uses
		// the base attack.
		att = SPshooting ? SpAtt : baseAtt;
		UnitySingleton<EventMgr>.Instance.Emit("UIEvent_BallonRefreshBuff", null);
	}

	/// <summary>
	/// 每关开始体力回满
	/// </summary>
	private void StartLevelCallback()
	{
		energyRest = energyMax;
		// The sub-second counter is reset as well, so the first point is lost a full second after
		// the level starts.
		energyCounter = 0;
		UnitySingleton<EventMgr>.Instance.Emit("UIEvent_BallonRefreshEnergy", null);
		Resume();
	}

	/// <summary>
	/// 看完视频：体力回满继续这一关
	/// </summary>
	private void AdEnergyRecovery()
	{
		// Marks the single ad recovery as used; if energy runs out again, OutOfEnergy goes
		// straight to the lose screen.
		loseTwice = true;
		StartLevelCallback();
	}

	/// <summary>
	/// 游戏中：体力每秒减1，用完就失败；按住时激光打面前的气球，命中充能，充满放大招
	/// </summary>
	private void Update()
	{
		if (gameStatus != BallonGameStatus.Playing)
		{
			return;
		}
		energyCounter += Time.deltaTime;
		if (energyCounter >= 1f)
		{
			// One second is subtracted instead of setting the counter to zero, so leftover time is
			// kept. For example, 1.03 becomes 0.03, and the ticks stay at one per second on
			// average.
			energyCounter -= 1f;
			energyRest--;
			UnitySingleton<EventMgr>.Instance.Emit("UIEvent_BallonRefreshEnergy", null);
			if (energyRest <= 0)
			{
				// Lose is set before OutOfEnergy, so Update stops and the platform pauses before
				// the recovery or lose screen opens.
				SwitchToStatus(BallonGameStatus.Lose);
				levelCtr.OutOfEnergy(loseTwice);
				return;
			}
		}
		EnemyBallon e = enemyDetected.e;
		// BeHit is called only while shooting. A hit during the special still does damage with
		// SpAtt, but the trailing !SPshooting keeps it from adding charge. BeHit's 0.1 s cooldown
		// limits charge to about ten per second.
		if ((shooting || SPshooting) && e != null && e.BeHit(att) && !SPshooting)
		{
			charge++;
			// With chargeMax 10, the tenth damaging normal hit starts the special. SpAttack sets
			// SPshooting before its first yield, so no further charge is counted.
			if (charge >= chargeMax)
			{
				StartCoroutine(SpAttack());
				StartCoroutine(PlayComboLoop());
			}
			UnitySingleton<EventMgr>.Instance.Emit("UIEvent_BallonRefreshCharge", null);
		}
	}
}
