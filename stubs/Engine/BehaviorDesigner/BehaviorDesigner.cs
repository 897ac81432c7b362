// Stand-in for Behavior Designer (BehaviorDesigner.Runtime, Opsive): the task and shared-variable types the scripts derive from or hold.
using UnityEngine;

namespace BehaviorDesigner.Runtime
{
    public abstract class SharedVariable { }
    public abstract class SharedVariable<T> : SharedVariable { public T Value { get; set; } }
    public class SharedGameObject : SharedVariable<GameObject> { public static implicit operator SharedGameObject(GameObject value) => new SharedGameObject { Value = value }; }
    public class SharedTransform : SharedVariable<Transform> { public static implicit operator SharedTransform(Transform value) => new SharedTransform { Value = value }; }
    public class SharedInt : SharedVariable<int> { public static implicit operator SharedInt(int value) => new SharedInt { Value = value }; }
    public class SharedFloat : SharedVariable<float> { public static implicit operator SharedFloat(float value) => new SharedFloat { Value = value }; }
    public class SharedBool : SharedVariable<bool> { public static implicit operator SharedBool(bool value) => new SharedBool { Value = value }; }
    public class SharedString : SharedVariable<string> { public static implicit operator SharedString(string value) => new SharedString { Value = value }; }
}

namespace BehaviorDesigner.Runtime.Tasks
{
    public enum TaskStatus { Inactive, Failure, Success, Running }

    /// <summary>
    /// In this stub gameObject and transform are public fields that nothing fills. In Behavior
    /// Designer the runtime assigns them to the task's owner.
    /// </summary>
    public abstract class Task
    {
        public GameObject gameObject;
        public Transform transform;
        public virtual void OnAwake() { }
        public virtual void OnStart() { }
        public virtual TaskStatus OnUpdate() => TaskStatus.Success;
        public virtual void OnReset() { }
    }

    public abstract class Conditional : Task { }
}

// Imported by the scripts but unused; a type is needed for the namespace to exist in the assembly.
namespace BehaviorDesigner.Runtime.Tasks.Unity.UnityTransform { internal static class NamespaceMarker { } }
