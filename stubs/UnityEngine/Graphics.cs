// Stand-in for the Unity engine (not Unity itself): renderers, camera, lights, particles, animator,
// audio and canvas as plain state; nothing is drawn or heard.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        public Color color = Color.white;

        public Material() { }

        /// <summary>
        /// Copies only name and color, where Unity's copy keeps the shader and every property of
        /// the source.
        /// </summary>
        public Material(Material source)
        {
            name = source.name;
            color = source.color;
        }
    }

    public class Texture : Object
    {
        public int width;
        public int height;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public class Sprite : Object { }

    public class AudioClip : Object
    {
        /// <summary>
        /// Every clip lasts one second in this stub unless length is set, where Unity gives the
        /// clip's real length.
        /// </summary>
        public float length = 1f;
    }

    public class Renderer : Component
    {
        bool enabledValue = true;

        /// <summary>
        /// Reading and writing material and sharedMaterial use one field here, where in Unity the
        /// first read of material makes and assigns a copy of the shared one.
        /// </summary>
        public Material material;

        public bool enabled { get { return enabledValue; } set { enabledValue = value; } }

        public Material sharedMaterial { get { return material; } set { material = value; } }
    }

    public class MeshRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer { }

    public class TrailRenderer : Renderer
    {
        public float time = 0.5f;
    }

    public class Light : Behaviour
    {
        public float intensity = 1f;
        public float range = 10f;
        public Color color = Color.white;
    }

    public class Camera : Behaviour
    {
        public Color backgroundColor;
        public float fieldOfView = 60f;
        public float farClipPlane = 1000f;
        public float[] layerCullDistances = new float[32];

        // The first enabled camera tagged "MainCamera".
        public static Camera main
        {
            get
            {
                foreach (Camera c in Host.Components<Camera>())
                    if (c.enabled && c.CompareTag("MainCamera")) return c;
                return null;
            }
        }
    }

    public static class RenderSettings
    {
        public static bool fog;
        public static Color fogColor;
        public static float fogDensity;
        public static Material skybox;
    }

    // Plays for duration seconds (or until Stop when looping); particles then live startLifetime more.
    public class ParticleSystem : Component
    {
        public bool loop = true;
        public float duration = 5f;
        public float startLifetime = 5f;
        public bool playOnAwake = true;

        [NonSerialized] bool playing;
        [NonSerialized] bool everPlayed;
        [NonSerialized] float playStart;
        [NonSerialized] float emitEnd;

        internal override void OnEngineAwake()
        {
            if (playOnAwake) Play();
        }

        public void Play()
        {
            if (isPlaying) return;
            playing = true;
            everPlayed = true;
            playStart = Time.time;
        }

        public void Stop()
        {
            if (!isPlaying) return;
            playing = false;
            emitEnd = Time.time;
        }

        public bool isPlaying
        {
            get { return playing && (loop || Time.time < playStart + duration); }
        }

        public bool isStopped { get { return !isPlaying; } }

        public bool IsAlive()
        {
            if (isPlaying) return true;
            if (!everPlayed) return false;
            float end = playing ? playStart + duration : emitEnd;
            return Time.time < end + startLifetime;
        }
    }

    // Parameters only; a trigger reads true until the animator's next update consumes it.
    public class Animator : Behaviour
    {
        [NonSerialized] Dictionary<string, bool> bools;
        [NonSerialized] Dictionary<string, float> floats;
        [NonSerialized] HashSet<string> triggers;

        // Names of the controller's states, for HasState.
        public string[] states = new string[0];

        Dictionary<string, bool> Bools { get { return bools ?? (bools = new Dictionary<string, bool>()); } }
        Dictionary<string, float> Floats { get { return floats ?? (floats = new Dictionary<string, float>()); } }
        HashSet<string> Triggers { get { return triggers ?? (triggers = new HashSet<string>()); } }

        /// <summary>
        /// This setter and the others take and store any name, where Unity reports when the
        /// controller has no parameter of that name.
        /// </summary>
        public void SetBool(string name, bool value)
        {
            Bools[name] = value;
            Triggers.Remove(name);
        }

        public bool GetBool(string name)
        {
            bool v;
            return Triggers.Contains(name) || (Bools.TryGetValue(name, out v) && v);
        }

        public void SetTrigger(string name) { Triggers.Add(name); }

        public void ResetTrigger(string name) { Triggers.Remove(name); }

        public void SetFloat(string name, float value) { Floats[name] = value; }

        public float GetFloat(string name)
        {
            float v;
            return Floats.TryGetValue(name, out v) ? v : 0f;
        }

        /// <summary>
        /// Only the name "Base Layer" is known here, whatever the controller holds, where Unity
        /// looks the name up among the controller's layers.
        /// </summary>
        public int GetLayerIndex(string layerName) { return layerName == "Base Layer" ? 0 : -1; }

        public bool HasState(int layerIndex, int stateID)
        {
            if (layerIndex != 0) return false;
            foreach (string s in states) if (StringToHash(s) == stateID) return true;
            return false;
        }

        public static int StringToHash(string name)
        {
            unchecked
            {
                int h = (int)2166136261;
                foreach (char c in name) h = (h ^ c) * 16777619;
                return h;
            }
        }

        internal void ConsumeTriggers() { Triggers.Clear(); }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool mute;
        public float volume = 1f;

        // Stand-in only: the last clip started by Play or PlayOneShot, to see what was heard.
        [NonSerialized] public AudioClip lastPlayedClip;
        [NonSerialized] bool playing;
        [NonSerialized] float startTime;

        public bool isPlaying
        {
            get { return playing && clip != null && (loop || Time.time < startTime + clip.length); }
        }

        public void Play()
        {
            playing = true;
            startTime = Time.time;
            lastPlayedClip = clip;
        }

        public void Stop() { playing = false; }

        public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1f); }

        /// <summary>
        /// Only records the clip: volumeScale is ignored, nothing is played and isPlaying stays as
        /// it was, where Unity plays the clip scaled by volumeScale.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale) { lastPlayedClip = clip; }
    }

    public class Canvas : Behaviour
    {
        public Camera worldCamera;
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
        public bool interactable = true;
        public bool blocksRaycasts = true;
    }
}
