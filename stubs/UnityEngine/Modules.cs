// Plain stand-in for Unity's UI, audio mixer and scene manager modules: not Unity's code, only the
// members that the scripts call. Nothing is drawn or heard; each keeps what was asked of it.
using System;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    // Keeps value between minValue and maxValue whenever any of the three is set.
    public class Slider : Component
    {
        float min, max = 1f, current;

        public float minValue { get => min; set { min = value; Clamp(); } }

        public float maxValue { get => max; set { max = value; Clamp(); } }

        public float value { get => current; set { current = value; Clamp(); } }

        void Clamp() => current = Math.Max(min, Math.Min(max, current));
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixerSnapshot : Object
    {
        // The snapshot that the mixer last moved to, and over how long.
        public static AudioMixerSnapshot current;
        public float transitionTime;

        public void TransitionTo(float timeToReach)
        {
            current = this;
            transitionTime = timeToReach;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single,
        Additive
    }

    // Loads happen at the end of the frame that asks for them; a single load drops the ones asked before.
    public static class SceneManager
    {
        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            if (mode == LoadSceneMode.Single)
            {
                Engine.loads.Clear();
            }
            Engine.loads.Add((sceneName, mode == LoadSceneMode.Additive));
        }
    }
}
