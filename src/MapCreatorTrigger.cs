using UnityEngine;

public class MapCreatorTrigger : MonoBehaviour
{
}
