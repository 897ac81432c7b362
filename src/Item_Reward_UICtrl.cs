using UnityEngine;

/// <summary>
/// 任务挂件页
/// </summary>
public class Item_Reward_UICtrl : MonoBehaviour
{

}
