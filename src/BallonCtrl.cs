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
	/// Special attack: sets att to SpAtt and clears charge for 7 seconds, then puts both att and
	/// SpAtt back to their base values.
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
		// If the game is in Ready by the time the special ends, StopShooting runs; otherwise only
		// the SP flag is cleared.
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
	/// Steps the "Mode" parameter through 0..13 and then 14..23, 0.2s apart. In between it is set
	/// to 16 once, but the next loop starts at 14 and overwrites that at once. When both loops
	/// finish, Mode returns to 1.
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
	/// Resets loseTwice before going back to Ready.
	/// </summary>
	private void SkillUp()
	{
		loseTwice = false;
		SwitchToStatus(BallonGameStatus.Ready);
	}

	private void StopShooting()
	{
		SwitchToStatus(BallonGameStatus.Ready);
	}

	private void Resume()
	{
		SwitchToStatus(BallonGameStatus.Playing);
	}

	private void SwitchToStatus(BallonGameStatus status)
	{
		gameStatus = status;
	}

	public void PointerDownCallback()
	{
		shooting = true;
	}

	public void PointerUpCallback()
	{
		shooting = false;
	}
}
