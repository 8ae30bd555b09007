// Stand-in for the Unity engine, not the engine itself: components that keep the state the
// scripts set (clip played, animator values, physics flags, textures, volume) for the host to
// show. Nothing is rendered, simulated or heard.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
    }

    public static class AudioListener
    {
        public static float volume = 1;
        public static bool pause;
    }

    public class Animation : Behaviour
    {
        internal string playing;

        public bool Play(string animation)
        {
            playing = animation;
            return true;
        }

        public bool IsPlaying(string name) => playing == name;
    }

    public class Animator : Behaviour
    {
        internal readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public void SetInteger(string name, int value) => parameters[name] = value;
        public int GetInteger(string name) => parameters.TryGetValue(name, out var v) ? (int)v : 0;
        public void SetBool(string name, bool value) => parameters[name] = value;
        public bool GetBool(string name) => parameters.TryGetValue(name, out var v) && (bool)v;
    }

    public class Rigidbody : Component
    {
        public bool isKinematic, freezeRotation;
        public Vector3 velocity;
    }

    public class Collider : Component { }

    public class BoxCollider : Collider { }

    public class Texture : Object { }

    public class Material : Object
    {
        public Texture mainTexture;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public static class RenderSettings
    {
        public static Material skybox;
    }
}
