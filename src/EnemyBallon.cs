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

	/// <summary>
	/// Restarts the hit timer at 0.1s.
	/// </summary>
	public void ResetBeHitTimer()
	{
		beHitTimer = beHitTimerOrigin;
	}
}
