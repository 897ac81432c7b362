/*
 * Builds, releases and tracks the balloons of one mini-game level and decides whether it is won or
 * lost. StartLevel creates inactive balloons for each ballType from the mgBallLevel rows.
 * ReEnqueue moves them onto free platform slots over time while BallonCtrl reports Playing, and
 * EnemyDeath gives slots back and adds up drops until the level is cleared. BallonCtrl is reached
 * only through delegate fields that it fills in its Awake. The recovery and lose screens are
 * opened through UI_manager.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class BallonLevelData : MonoBehaviour
{
	public int levelNow;

	public int levelNextBoss;

	private bool playing;

	public bool slowDown;

	/// <summary>
	/// Balloons still waiting to be released, per ballType, in release order.
	/// </summary>
	private Dictionary<int, List<EnemyBallon>> enemiesThisLevel;

	/// <summary>
	/// Seconds between releases for each ballType.
	/// </summary>
	private Dictionary<int, int> enemyReleaseGap;

	/// <summary>
	/// Next release time for each ballType, in seconds since the level started; it moves forward by
	/// the gap after each release.
	/// </summary>
	private Dictionary<int, int> enemyFirstRelease;

	private Dictionary<int, List<GameObject>> enemiesToInstantiate;

	/// <summary>
	/// Released balloons in release order, dead ones included, until StopLevel clears the list.
	/// EnemyDetector aims at the first one still alive.
	/// </summary>
	public List<EnemyBallon> enemiesDequeued;

	private List<Transform> slots;

	/// <summary>
	/// Free slots. The number of balloons on screen is slots.Count minus slotsTmp.Count.
	/// </summary>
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

	/// <summary>
	/// Key 1 holds the gold earned in this level, which the lose screen shows.
	/// </summary>
	public Dictionary<int, double> bonus;

	private int maxEnemiesInScreen = 10;

	public void Init(MiniGameBallonUI_UICtrl miniGameBallonUI_UICtrl)
	{
		this.miniGameBallonUI_UICtrl = miniGameBallonUI_UICtrl;
	}

	private void Update()
	{
		ReEnqueue();
	}

	/// <summary>
	/// Used as TryAgain from the lose screen. StopLevel must run first so that leftover balloons
	/// are destroyed and every slot is free before new balloons are made.
	/// </summary>
	public void RestartThisLevel()
	{
		StopLevel();
		StartLevel();
	}

	//本关开始后的时间
	private float levelTimer;

	private BallonCtrl ballonCtrl;

	private void Awake()
	{
		curData = ConfigMgr.Instance._gdata;
		ballonCtrl = GetComponent<BallonCtrl>();
		levelNow = curData.BalloonLevel;
		enemiesThisLevel = new Dictionary<int, List<EnemyBallon>>();
		enemyReleaseGap = new Dictionary<int, int>();
		enemyFirstRelease = new Dictionary<int, int>();
		enemiesDequeued = new List<EnemyBallon>();
		bonus = new Dictionary<int, double> { { 1, 0 } };
		slots = new List<Transform>();
		// Each direct child of rotatablePlatform/slots becomes a slot, in hierarchy order.
		foreach (Transform slot in transform.Find("rotatablePlatform/slots"))
		{
			slots.Add(slot);
		}
		slotsTmp = new List<Transform>(slots);
		TryAgain = RestartThisLevel;
		GiveUpCallback = ShowLoseUI;
		FindNextBoss();
	}

	/// <summary>
	/// 游戏中按时间放气球：每种气球到了放出时间、有空槽位、场上不到 maxEnemiesInScreen 个就放一个
	/// </summary>
	private void ReEnqueue()
	{
		if (!playing || ballonCtrl.gameStatus != BallonGameStatus.Playing)
		{
			return;
		}
		levelTimer += Time.deltaTime;
		// Releases at most one balloon per type in each frame.
		foreach (KeyValuePair<int, List<EnemyBallon>> kv in enemiesThisLevel)
		{
			// Example: birthTime 3 and refreshTime 2 give releases at 3, 5 and 7 s of play.
			// levelTimer grows only in this method, so paused time does not count.
			if (kv.Value.Count == 0 || levelTimer < enemyFirstRelease[kv.Key] || slotsTmp.Count == 0 || slots.Count - slotsTmp.Count >= maxEnemiesInScreen)
			{
				continue;
			}
			EnemyBallon e = kv.Value[0];
			kv.Value.RemoveAt(0);
			// The balloon takes the first free slot and keeps its local pose under it.
			e.transform.SetParent(slotsTmp[0], false);
			slotsTmp.RemoveAt(0);
			e.gameObject.SetActive(true);
			enemiesDequeued.Add(e);
			enemyFirstRelease[kv.Key] += enemyReleaseGap[kv.Key];
		}
	}

	/// <summary>
	/// 停止本关：没放出的和场上的气球都清掉，槽位全空出来
	/// </summary>
	public void StopLevel()
	{
		playing = false;
		foreach (List<EnemyBallon> list in enemiesThisLevel.Values)
		{
			// Balloons that were never released are merged into the released list, so a single
			// loop destroys both.
			enemiesDequeued.AddRange(list);
		}
		foreach (EnemyBallon e in enemiesDequeued)
		{
			Destroy(e.gameObject);
		}
		enemiesThisLevel.Clear();
		enemiesDequeued.Clear();
		slotsTmp = new List<Transform>(slots);
	}

	/// <summary>
	/// 开始 levelNow 关：mgBallLevel 这一关的每行生成 ballCount 个气球（平分 totalHp），掉落先算好，
	/// birthTime 秒后开始每 refreshTime 秒放一个
	/// </summary>
	public void StartLevel()
	{
		GameObject prefab = Resources.Load<GameObject>("MiniGame/Ballon");
		// Several rows can share a ballType. The first row sets that type's release timing, and
		// later rows only add balloons.
		foreach (mgBallLevel row in ConfigMgr.Instance._mgBallLevel.FindAll(r => r.Level == levelNow))
		{
			if (!enemiesThisLevel.ContainsKey(row.ballType))
			{
				enemiesThisLevel[row.ballType] = new List<EnemyBallon>();
				enemyFirstRelease[row.ballType] = row.birthTime;
				enemyReleaseGap[row.ballType] = row.refreshTime;
			}
			for (int i = 0; i < row.ballCount; i++)
			{
				EnemyBallon e = Instantiate(prefab, transform).GetComponent<EnemyBallon>();
				e.gameObject.SetActive(false);
				// Each balloon gets totalHp divided by ballCount as a float; for example, 100 over
				// 3 gives 33.33.
				e.Init(this, ballonCtrl, row.ballType, (float)row.totalHp / row.ballCount);
				//掉落：dropPercent 的概率掉 dropType（1 金币，2 加时）dropCount 个，碎片每个都掉 ballChip
				if (Random.Range(0, 100) < row.dropPercent)
				{
					if (row.dropType == 1)
					{
						e.money = row.dropCount;
					}
					else if (row.dropType == 2)
					{
						e.buffTime = row.dropCount;
					}
				}
				e.balloonFrag = row.ballChip;
				enemiesThisLevel[row.ballType].Add(e);
			}
		}
		levelTimer = 0;
		AddFragNum = 0;
		bonus[1] = 0;
		playing = true;
		// Level state is reset before startLevelCallback, because that callback switches
		// BallonCtrl to Playing, after which ReEnqueue starts.
		startLevelCallback();
		UnitySingleton<EventMgr>.Instance.Emit("UIEvent_BallonRefreshLevel", null);
	}

	/// <summary>
	/// 气球爆掉：掉落记进金币、碎片和本关收获，空出槽位；全部打完就过关
	/// </summary>
	public void EnemyDeath(EnemyBallon e)
	{
		curData.Money += e.money;
		curData.BalloonFragment += e.balloonFrag;
		bonus[1] += e.money;
		AddFragNum += e.balloonFrag;
		// The dying balloon's parent is its slot. Destroy in BeHit takes effect only at the end of
		// the frame, so the transform can still be read here.
		slotsTmp.Add(e.transform.parent);
		// The level is won only when every released balloon is dead and no type list has a balloon
		// still waiting.
		if (enemiesDequeued.TrueForAll(b => b.death) && new List<List<EnemyBallon>>(enemiesThisLevel.Values).TrueForAll(l => l.Count == 0))
		{
			WinLevel();
		}
	}

	/// <summary>
	/// 过关：有下一关就进下一关并记进存档，回到准备，界面显示这关的收获
	/// </summary>
	private void WinLevel()
	{
		StopLevel();
		// Keeps the cleared level's number for the UI, because levelNow may move forward below.
		int won = levelNow;
		// On the last configured level, levelNow stays the same, so the next StartLevel plays that
		// level again.
		if (ConfigMgr.Instance._mgBallLevel.Exists(r => r.Level == levelNow + 1))
		{
			levelNow++;
			curData.BalloonLevel = levelNow;
		}
		FindNextBoss();
		Ready();
		miniGameBallonUI_UICtrl.ShowWin(won);
	}

	/// <summary>
	/// 下一个有 Boss 气球（ballType 2）的关卡，没有为 0
	/// </summary>
	private void FindNextBoss()
	{
		// Takes the first matching row in table order, and the current level counts too. For
		// example, at level 4 with boss rows for levels 5 and 10 listed in that order, the result
		// is 5.
		mgBallLevel boss = ConfigMgr.Instance._mgBallLevel.Find(r => r.Level >= levelNow && r.ballType == 2);
		levelNextBoss = boss == null ? 0 : boss.Level;
	}

	/// <summary>
	/// 体力（时间）用完：第一次可以看视频恢复，恢复过再用完就直接失败
	/// </summary>
	public void OutOfEnergy(bool twice)
	{
		if (twice)
		{
			ShowLoseUI();
			return;
		}
		// Opens the recovery screen and passes it the ad-recovery and give-up handlers.
		recoveryUI = UnitySingleton<UI_manager>.Instance.ShowUIView<MiniGameBallonWinRevocery_UICtrl>();
		recoveryUI.initData();
		recoveryUI.AdRecoverEnergyCallback = AdEnergyRecovery;
		recoveryUI.GiveUpCallback = GiveUpCallback;
	}

	/// <summary>
	/// 失败：停掉本关，失败界面显示这关拿到的金币，可以再来一次或者去升级
	/// </summary>
	private void ShowLoseUI()
	{
		StopLevel();
		loseUI = UnitySingleton<UI_manager>.Instance.ShowUIView<MiniGameBallonLoseUI_UICtrl>();
		// bonus[1] is a double, and the cast drops any fraction.
		loseUI.goldThisLevel = (int)bonus[1];
		loseUI.TryAgain = TryAgain;
		loseUI.SkillUp = SkillUp;
	}
}
