/*
 * Holds a floor number and a TextMesh set from outside; it has no logic.
 */
using UnityEngine;

public class Lift : MonoBehaviour
{
	public TextMesh Text;

	public int Floor;
}
