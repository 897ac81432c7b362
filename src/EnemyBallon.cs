/*
 * A single balloon. BallonLevelData creates it inactive and Init sets its type and HP, and
 * BallonCtrl damages it through BeHit while the detector aims at it. A cooldown that Update counts
 * down allows damage at most once every 0.1 s. On death it adds its time drop to energy, destroys
 * itself and reports to BallonLevelData.
 */
using UnityEngine;

public class EnemyBallon : MonoBehaviour
{
	public int enemyType;

	[HideInInspector]
	public float HP;

	[HideInInspector]
	public bool outScreen;

	private TextMesh HPText;

	private TextMesh HPText2;

	private GameObject deathFX;

	private ParticleSystem spark;

	private ParticleSystem beHitFX;

	private int speed;

	private Animator anim;

	private BallonCtrl ballonCtrl;

	private BallonLevelData ballonLevelData;

	private GameObject Ballon_Frag;

	private GameObject Ballon_money;

	private GameObject Ballon_TimeBuff;

	private GameObject Ballon_SkinFrag;

	private bool isBoss;

	public bool death;

	private float beHitTimer;

	private readonly float beHitTimerOrigin = 0.1f;

	public float screenY;

	public int money;

	public int skinFrag;

	public int buffTime;

	public int balloonFrag;

	private Rigidbody rig;

	private GameObject popupDamageGo;

	private GameObject popupBonus;

	private int popUpTimes;

	public void ResetBeHitTimer()
	{
		beHitTimer = beHitTimerOrigin;
	}

	/// <summary>
	/// 生成时设置所属关卡、类型和血量
	/// </summary>
	public void Init(BallonLevelData levelData, BallonCtrl ctrl, int type, float hp)
	{
		ballonLevelData = levelData;
		ballonCtrl = ctrl;
		enemyType = type;
		HP = hp;
		// HP is shown with no decimals.
		HPText.text = HP.ToString("0");
	}

	private void Update()
	{
		beHitTimer -= Time.deltaTime;
	}

	/// <summary>
	/// 被激光打中：0.1秒掉一次血，血没了就爆掉、掉落；返回这次是否掉血
	/// </summary>
	public bool BeHit(float att)
	{
		// Example: with att 5 and HP 12, hits leave 7, then 2, then -3. The last is shown as 0,
		// and that third hit kills the balloon.
		if (death || beHitTimer > 0f)
		{
			return false;
		}
		ResetBeHitTimer();
		HP -= att;
		HPText.text = System.Math.Max(HP, 0f).ToString("0");
		if (HP <= 0f)
		{
			// death is set first, so any later call returns false even before Destroy takes
			// effect.
			death = true;
			//掉落的加时直接加体力
			ballonCtrl.energyRest += buffTime;
			Destroy(gameObject);
			ballonLevelData.EnemyDeath(this);
		}
		return true;
	}
}
