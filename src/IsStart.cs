/*
 * Behavior Designer condition task exposing one shared StartObject field; it declares no logic.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;

public class IsStart : Conditional
{
    public SharedGameObject StartObject;
}
