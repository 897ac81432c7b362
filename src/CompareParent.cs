/*
 * Behavior Designer condition task with a shared target object and a shared parent field; OnReset
 * sets both fields back to null.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;

public class CompareParent : Conditional
{
    public SharedGameObject targetGameObject;
    public SharedTransform parent;

    private Transform targetTransform;
    private GameObject prevGameObject;

    public override void OnReset()
    {
        targetGameObject = null;
        parent = null;
    }
}
