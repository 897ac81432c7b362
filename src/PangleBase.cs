/*
 * Abstract base holding an SDK version constant and the delegate types for SDK initialization,
 * whose callback gets a success flag and a message.
 */
using ByteDance.Union;
using UnityEngine;

public abstract class PangleBase
{
	public const string PangleSdkVersion = "3.5.0.0";

	public delegate void PangleInitializeCallBack(bool success, string message);

	public delegate void InitializeSDK(PangleBase.PangleInitializeCallBack callback);
}
