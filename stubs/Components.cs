// Stand-in for the Unity engine (UnityEngine): the built-in components the scripts use. They keep
// their state for the host to read and do no physics, rendering or audio.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    [Flags]
    public enum RigidbodyConstraints { None = 0, FreezePositionZ = 8, FreezePosition = 14, FreezeAll = 126 }

    public class Rigidbody : Component
    {
        public RigidbodyConstraints constraints;
    }

    public class Collider : Component { }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class Camera : Behaviour { }

    public class AudioListener : Behaviour { }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public bool mute;
        public bool isPlaying;

        public void Play()
        {
            Console.WriteLine("[Audio] Play " + name);
            // Nothing in this stub clears isPlaying once Play sets it, as no sound runs. In Unity
            // it turns false when a non-looping clip ends.
            isPlaying = true;
        }

        public void PlayOneShot(AudioClip clip) => Console.WriteLine("[Audio] PlayOneShot on " + name);
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            Console.WriteLine($"[Animator] {this.name} {name} = {value}");
            bools[name] = value;
        }

        public bool GetBool(string name) => bools.TryGetValue(name, out var v) && v;
    }

    public class NavMeshAgent : Behaviour { }

    public class NavMeshPath { }
}
