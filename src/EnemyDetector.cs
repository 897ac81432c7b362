/*
 * Each frame, points e at the first released balloon still alive in the parent's BallonLevelData,
 * or at null when none is alive.
 */
using System.Collections.Generic;
using UnityEngine;

public class EnemyDetector : MonoBehaviour
{
	[HideInInspector]
	public EnemyBallon e;

	[HideInInspector]
	private List<GameObject> enemyQueue;

	/// <summary>
	/// 转台把放出的气球依次转到面前：最早放出、还没打爆的就是瞄准的气球
	/// </summary>
	private void Update()
	{
		e = GetComponentInParent<BallonLevelData>().enemiesDequeued.Find(b => !b.death);
	}
}
