// Stand-in for the Unity engine's animation, sound and rendering components: they keep their state,
// and nothing is animated, played or drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum PlayMode { StopSameLayer, StopAll }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> flags = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) { flags[name] = value; }
        public bool GetBool(string name) { return flags.TryGetValue(name, out var value) && value; }
    }

    public class Animation : Behaviour
    {
        public string playing;

        public bool Play(string animation, PlayMode mode)
        {
            playing = animation;
            return true;
        }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;

        public void Play() { isPlaying = true; }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class SpriteRenderer : Renderer
    {
    }
}
