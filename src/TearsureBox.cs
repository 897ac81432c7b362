/*
 * Holds a state, a role transform and a timer; its Awake is empty.
 */
using UnityEngine;

public class TearsureBox : MonoBehaviour
{
	private int state;

	private Transform RoleTransform;

	private float time;

	private void Awake()
	{
	}
}
