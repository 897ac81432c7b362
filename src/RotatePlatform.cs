/*
 * Turns its object around the local y axis while not paused. BallonCtrl's status changes call
 * Pause and Play.
 */
using UnityEngine;

public class RotatePlatform : MonoBehaviour
{
	public float duration;

	private bool pause;

	public void Pause()
	{
		pause = true;
	}

	public void Play()
	{
		pause = false;
	}

	/// <summary>
	/// 不暂停时 duration 秒转一圈
	/// </summary>
	private void Update()
	{
		if (!pause)
		{
			// Example: duration 10 gives 36 degrees per second.
			transform.localEulerAngles += new Vector3(0f, 360f / duration * Time.deltaTime, 0f);
		}
	}
}
