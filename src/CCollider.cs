/*
 * MonoBehaviour Ccollider whose Start and Update bodies are empty, so it does nothing.
 */
using UnityEngine;

public class Ccollider : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}
}
