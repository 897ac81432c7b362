using UnityEngine;

public class RotatePlatform : MonoBehaviour
{
	public float duration;

	private bool pause;

	/// <summary>
	/// Pause and Play only toggle the pause flag.
	/// </summary>
	public void Pause()
	{
		pause = true;
	}

	public void Play()
	{
		pause = false;
	}
}
