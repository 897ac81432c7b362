using System.Collections.Generic;
using UnityEngine;

public class EnemyDetector : MonoBehaviour
{
	[HideInInspector]
	public EnemyBallon e;

	[HideInInspector]
	private List<GameObject> enemyQueue;
}
