/*
 * Holds an Animator reference for a building; it has no behavior of its own.
 */
using UnityEngine;

public class BuildCtrl : MonoBehaviour
{
	public Animator CurrAnim;
}
