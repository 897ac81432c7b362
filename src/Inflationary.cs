using UnityEngine;

/// <summary>
/// 培训对象
/// </summary>
public class Inflationary : MonoBehaviour
{
}
