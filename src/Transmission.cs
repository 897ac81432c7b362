using UnityEngine;

/// <summary>
/// Holds a target transform and an elevator reference set from outside; it has no behavior.
/// </summary>
public class Transmission : MonoBehaviour
{
	public Transform Target;

	public TheElevator theElevator;
}
