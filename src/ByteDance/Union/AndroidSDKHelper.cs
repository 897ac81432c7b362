/*
 * Declares an empty helper class in the ByteDance.Union namespace; it has no members.
 */
using UnityEngine;

namespace ByteDance.Union
{
	public class AndroidSDKHelper
	{
	}
}
