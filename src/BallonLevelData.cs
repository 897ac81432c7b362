using System.Collections.Generic;
using UnityEngine;

public partial class BallonLevelData : MonoBehaviour
{
	public int levelNow;

	public int levelNextBoss;

	private bool playing;

	public bool slowDown;

	private Dictionary<int, List<EnemyBallon>> enemiesThisLevel;

	private Dictionary<int, int> enemyReleaseGap;

	private Dictionary<int, int> enemyFirstRelease;

	private Dictionary<int, List<GameObject>> enemiesToInstantiate;

	public List<EnemyBallon> enemiesDequeued;

	private List<Transform> slots;

	private List<Transform> slotsTmp;

	public MiniGameBallonWinRevocery_UICtrl recoveryUI;

	public MiniGameBallonLoseUI_UICtrl loseUI;

	public MiniGameBallonUI_UICtrl miniGameBallonUI_UICtrl;

	public BallonCtrlCallbacks startLevelCallback;

	public BallonCtrlCallbacks AdEnergyRecovery;

	public BallonCtrlCallbacks GiveUpCallback;

	public BallonCtrlCallbacks TryAgain;

	public BallonCtrlCallbacks SkillUp;

	public BallonCtrlCallbacks Ready;

	public BallonCtrlCallbacks Resume;

	private GData curData;

	public int AddFragNum;

	public string floorStr;

	public Dictionary<int, double> bonus;

	private int maxEnemiesInScreen = 10;

	/// <summary>
	/// Stores the UI controller passed in; it must run before any code here uses that controller.
	/// </summary>
	public void Init(MiniGameBallonUI_UICtrl miniGameBallonUI_UICtrl)
	{
		this.miniGameBallonUI_UICtrl = miniGameBallonUI_UICtrl;
	}

	/// <summary>
	/// ReEnqueue is called every frame.
	/// </summary>
	private void Update()
	{
		ReEnqueue();
	}

	/// <summary>
	/// Stops the level first so that StartLevel begins from a stopped state.
	/// </summary>
	public void RestartThisLevel()
	{
		StopLevel();
		StartLevel();
	}

	private void ReEnqueue()
	{
	}

	public void StopLevel()
	{
		playing = false;
	}

	public void StartLevel()
	{
		playing = true;
	}
}
