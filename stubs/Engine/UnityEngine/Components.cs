// Stand-in for UnityEngine (the Unity engine): built-in components (Camera, Animator, Animation, ParticleSystem,
// physics, renderers, audio, Canvas, TextMesh), AnimationCurve, and UnityEngine.AI.NavMeshAgent.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60f;
        /// <summary>
        /// Unity's Camera.main takes an enabled camera tagged MainCamera; this stub ignores tags
        /// and returns the first enabled camera in scene order.
        /// </summary>
        public static Camera main => EngineLoop.SceneObjects<Camera>(false).FirstOrDefault(c => c.enabled);
    }

    // Records what was played and set.
    public class Animator : Behaviour
    {
        /// <summary>Stand-in only: every state name passed to Play, in order.</summary>
        public List<string> playedStates = new List<string>();
        /// <summary>Stand-in only: the last state played.</summary>
        public string currentState;
        /// <summary>Stand-in only: parameter values by name (int, float or bool; triggers are bools).</summary>
        public Dictionary<string, object> parameterValues = new Dictionary<string, object>();
        public float speed { get; set; } = 1f;
        /// <summary>
        /// layer and normalizedTime are ignored and any name is accepted; Unity's Animator warns
        /// when its controller has no state of that name.
        /// </summary>
        public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity) { playedStates.Add(stateName); currentState = stateName; }
        public void SetInteger(string name, int value) => parameterValues[name] = value;
        public void SetFloat(string name, float value) => parameterValues[name] = value;
        public void SetBool(string name, bool value) => parameterValues[name] = value;
        public void SetTrigger(string name) => parameterValues[name] = true;
        public void ResetTrigger(string name) => parameterValues[name] = false;
        public int GetInteger(string name) => parameterValues.TryGetValue(name, out object v) && v is int i ? i : 0;
        public float GetFloat(string name) => parameterValues.TryGetValue(name, out object v) && v is float f ? f : 0f;
        public bool GetBool(string name) => parameterValues.TryGetValue(name, out object v) && v is bool b && b;
    }

    public class Animation : Behaviour
    {
        AnimationClip clipValue;
        double playingUntil = -1;
        /// <summary>Stand-in only: every clip name played, in order.</summary>
        public List<string> played = new List<string>();
        public AnimationClip clip { get => clipValue ??= new AnimationClip { name = "clip" }; set => clipValue = value; }
        public bool isPlaying => Time.t < playingUntil;
        public bool Play() => Play(clip.name);
        /// <summary>
        /// Always returns true and uses the length of clip whatever name is given; Unity's
        /// Animation returns false for a name it has no clip for.
        /// </summary>
        public bool Play(string animation) { played.Add(animation); playingUntil = Time.t + clip.length; return true; }
        public void Stop() => playingUntil = -1;
    }

    public class AnimationCurve { public AnimationCurve() { } }

    public class ParticleSystem : Component
    {
        bool playing;
        public bool isPlaying => playing;
        public void Play() => playing = true;
        public void Stop() => playing = false;
    }

    public class Rigidbody : Component
    {
        /// <summary>
        /// No physics runs in this stub: velocity is only stored and never moves the transform.
        /// </summary>
        public Vector3 velocity { get; set; }
        public bool isKinematic { get; set; }
    }
    public class Collider : Component { }
    public class BoxCollider : Collider { }
    public class CapsuleCollider : Collider { }

    public class MeshFilter : Component { public Mesh mesh { get; set; } }
    public class Renderer : Component
    {
        public Material material { get; set; }
        public Material[] materials { get; set; } = new Material[0];
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { public Mesh sharedMesh { get; set; } }
    public class SpriteRenderer : Renderer { public Sprite sprite { get; set; } }
    public class TextMesh : Component { public string text { get; set; } = ""; }
    public class Canvas : Behaviour { }

    public class AudioSource : Behaviour
    {
        double playingUntil = -1;
        /// <summary>Stand-in only: names of the clips played (Play and PlayOneShot), in order.</summary>
        public List<string> played = new List<string>();
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool mute { get; set; }
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;
        public bool isPlaying => loop ? playingUntil > 0 : Time.t < playingUntil;
        public void Play()
        {
            played.Add(clip?.name);
            playingUntil = (object)clip == null ? -1 : Time.t + clip.length;
        }
        public void Stop() => playingUntil = -1;
        public void PlayOneShot(AudioClip clip, float volumeScale = 1f) => played.Add(clip?.name);
    }
}

namespace UnityEngine.AI
{
    // Moves its transform straight toward the destination at its speed each frame.
    public class NavMeshAgent : Behaviour
    {
        Vector3 target;
        bool path;
        public float speed { get; set; } = 3.5f;
        public float stoppingDistance { get; set; }
        public bool isStopped { get; set; }
        public bool hasPath => path;
        public bool pathPending => false;
        public Vector3 velocity { get; set; }
        public Vector3 destination { get => path ? target : transform.position; set => SetDestination(value); }
        public float remainingDistance => path ? Vector3.Distance(transform.position, target) : 0f;

        public bool SetDestination(Vector3 target)
        {
            if (!isActiveAndEnabled)
            {
                Debug.LogError("\"SetDestination\" can only be called on an active agent that has been placed on a NavMesh.");
                return false;
            }
            this.target = target;
            path = true;
            return true;
        }
        public bool Warp(Vector3 newPosition) { transform.position = newPosition; ResetPath(); return true; }
        public void ResetPath() { path = false; velocity = Vector3.zero; }

        internal void Tick()
        {
            velocity = Vector3.zero;
            if (!isActiveAndEnabled || !path || isStopped || Time.dt <= 0f) return;
            Vector3 pos = transform.position;
            float dist = Vector3.Distance(pos, target);
            if (dist <= stoppingDistance) return;
            Vector3 next = Vector3.MoveTowards(pos, target, Math.Min(speed * Time.dt, dist - stoppingDistance));
            velocity = (next - pos) / Time.dt;
            transform.position = next;
        }
    }
}
