// Blank placeholders for Unity's rendering, audio and animation types: they keep the state that
// scripts give them (a Material its colour, an AudioSource whether it plays) and draw or sound nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public partial class Object
    {
        internal virtual Object CloneAsset()
        {
            Object o = (Object)MemberwiseClone();
            o.m_Id = ++s_NextId;
            return o;
        }
    }

    public class Shader : Object
    {
        public bool isSupported { get { return true; } }
        /// <summary>
        /// Returns a new shader for any name; Unity's Shader.Find gives null when no shader of that
        /// name exists.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> m_Props = new Dictionary<string, object>();

        internal Material() { }
        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source) { shader = source.shader; foreach (KeyValuePair<string, object> kv in source.m_Props) m_Props[kv.Key] = kv.Value; }

        public Shader shader { get; set; }
        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }

        public void SetColor(string name, Color value) { m_Props[name] = value; }
        public Color GetColor(string name) { object v; return m_Props.TryGetValue(name, out v) ? (Color)v : Color.white; }
        public void SetFloat(string name, float value) { m_Props[name] = value; }
        public float GetFloat(string name) { object v; return m_Props.TryGetValue(name, out v) ? (float)v : 0f; }
        public void SetTexture(string name, Texture value) { m_Props[name] = value; }
        public Texture GetTexture(string name) { object v; return m_Props.TryGetValue(name, out v) ? (Texture)v : null; }
        /// <summary>
        /// Always true; Unity answers false for a property that the material's shader lacks.
        /// </summary>
        public bool HasProperty(string name) { return true; }

        internal override Object CloneAsset() { Material m = new Material(this); m.name = name; return m; }
    }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        internal Texture2D() { }
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
    }

    public static class Graphics
    {
        public static void Blit(Texture source, RenderTexture dest) { }
        public static void Blit(Texture source, RenderTexture dest, Material mat) { }
        public static void Blit(Texture source, RenderTexture dest, Material mat, int pass) { }
    }

    public class Renderer : Component
    {
        Material m_Material;
        public bool enabled { get; set; } = true;
        public Material sharedMaterial { get { return m_Material; } set { m_Material = value; } }
        public Material material
        {
            // Hands out the stored material itself, making one without a shader only when none is
            // set; Unity's getter instead gives the renderer its own copy of the shared material
            // on first use.
            get { if (m_Material == null) m_Material = new Material((Shader)null); return m_Material; }
            set { m_Material = value; }
        }
        public Material[] materials { get { return new[] { m_Material }; } set { m_Material = value.Length > 0 ? value[0] : null; } }
        public Material[] sharedMaterials { get { return materials; } set { materials = value; } }
        /// <summary>
        /// Follows only the enabled and active flags; in Unity it is true only while some camera
        /// renders the object.
        /// </summary>
        public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
    }

    public class MeshRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer { }

    public class ParticleRenderer : Renderer { }

    public class LineRenderer : Renderer { }

    public class MeshFilter : Component { }

    public class TextMesh : Component
    {
        public string text { get; set; }
        public Color color { get; set; }
    }

    public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public float orthographicSize = 5f;
        public bool orthographic;
        public float depth;
        public float nearClipPlane = 0.3f;
        public float farClipPlane = 1000f;
        public int cullingMask = -1;
        public Color backgroundColor;
        public CameraClearFlags clearFlags;
        public RenderTexture targetTexture;
        public float aspect { get { return Screen.width / (float)Screen.height; } }

        public static Camera main
        {
            get
            {
                // Takes the first active object tagged MainCamera and returns its Camera, or null
                // if it has none, without checking that the camera is enabled; Unity looks for an
                // enabled camera with that tag.
                foreach (GameObject go in Engine.AllSceneObjects())
                    if (go.activeInHierarchy && go.tag == "MainCamera") return go.GetComponent<Camera>();
                return null;
            }
        }
    }

    public class Light : Behaviour
    {
        public Color color = Color.white;
        public float intensity = 1f;
    }

    public class LensFlare : Behaviour
    {
        public float brightness;
        public Color color = Color.white;
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
    }

    public class AudioClip : Object
    {
        public float length { get { return 1f; } }
    }

    public class AudioSource : Behaviour
    {
        AudioClip m_PlayingOneShot;
        bool m_Playing;

        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool loop;
        public bool mute;
        public bool playOnAwake = true;

        public bool isPlaying { get { return m_Playing && enabled && gameObject.activeInHierarchy; } }
        public AudioClip lastOneShot { get { return m_PlayingOneShot; } }

        public void Play() { m_Playing = true; }
        public void Play(ulong delay) { m_Playing = true; }
        public void Stop() { m_Playing = false; }
        public void Pause() { m_Playing = false; }
        public void PlayOneShot(AudioClip clip) { m_PlayingOneShot = clip; }
        public void PlayOneShot(AudioClip clip, float volumeScale) { m_PlayingOneShot = clip; }
    }

    public class AudioListener : Behaviour
    {
        public static float volume = 1f;
        public static bool pause;
    }

    public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

    public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }

    public class AnimationClip : Object
    {
        public float length { get { return 1f; } }
        public WrapMode wrapMode;
    }

    public class AnimationState
    {
        public string name;
        public float speed = 1f;
        public float time;
        public float length = 1f;
        public WrapMode wrapMode;
        public bool enabled;
    }

    // An Animation plays named clips for their length on the game clock.
    public class Animation : Behaviour
    {
        readonly List<string> m_Queue = new List<string>();
        string m_Playing;
        float m_End;

        public AnimationClip clip;
        public bool playAutomatically = true;
        public WrapMode wrapMode;

        public bool isPlaying
        {
            get
            {
                Advance();
                return m_Playing != null;
            }
        }

        public bool IsPlaying(string name) { Advance(); return m_Playing == name; }

        void Advance()
        {
            while (m_Playing != null && Time.time >= m_End && wrapMode != WrapMode.Loop)
            {
                m_Playing = null;
                if (m_Queue.Count > 0) { string next = m_Queue[0]; m_Queue.RemoveAt(0); Start(next, m_End); }
            }
        }

        /// <summary>
        /// Each clip ends one second of game time after it starts, whatever the clip's real length,
        /// unlike Unity.
        /// </summary>
        void Start(string name, float at) { m_Playing = name; m_End = at + 1f; }

        public bool Play() { return Play(clip != null ? clip.name : "default"); }
        public bool Play(string animation) { m_Queue.Clear(); Start(animation, Time.time); return true; }
        public bool Play(string animation, PlayMode mode) { return Play(animation); }
        public bool Play(PlayMode mode) { return Play(); }

        public AnimationState PlayQueued(string animation) { return PlayQueued(animation, QueueMode.CompleteOthers); }

        public AnimationState PlayQueued(string animation, QueueMode queue)
        {
            Advance();
            if (m_Playing == null || queue == QueueMode.PlayNow) Start(animation, Time.time);
            else m_Queue.Add(animation);
            return new AnimationState { name = animation };
        }

        public void CrossFade(string animation) { Play(animation); }
        public void Stop() { m_Playing = null; m_Queue.Clear(); }
        public void Stop(string name) { if (m_Playing == name) Stop(); m_Queue.Remove(name); }
        public void Sample() { }

        /// <summary>
        /// Makes a fresh state on each call, so setting its speed or time changes no playback;
        /// Unity gives null for a name that has no state.
        /// </summary>
        public AnimationState this[string name] { get { return new AnimationState { name = name }; } }
    }

    public struct Keyframe
    {
        public float time, value, inTangent, outTangent;
        public Keyframe(float time, float value) { this.time = time; this.value = value; inTangent = outTangent = 0f; }
    }

    [Serializable]
    public class AnimationCurve
    {
        public Keyframe[] keys;

        public AnimationCurve(params Keyframe[] keys) { this.keys = keys ?? new Keyframe[0]; }

        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            return new AnimationCurve(new Keyframe(timeStart, valueStart), new Keyframe(timeEnd, valueEnd));
        }

        public int length { get { return keys.Length; } }

        public float Evaluate(float time)
        {
            if (keys.Length == 0) return 0f;
            if (time <= keys[0].time) return keys[0].value;
            for (int i = 1; i < keys.Length; i++)
                if (time <= keys[i].time)
                {
                    Keyframe a = keys[i - 1], b = keys[i];
                    // Interpolates in a straight line between keys and ignores their tangents,
                    // unlike Unity, whose curves run smoothly through the tangents.
                    return Mathf.Lerp(a.value, b.value, (time - a.time) / (b.time - a.time));
                }
            return keys[keys.Length - 1].value;
        }
    }

    public class ParticleSystem : Component
    {
        bool m_Playing;
        public bool isPlaying { get { return m_Playing; } }
        public void Play() { m_Playing = true; }
        public void Stop() { m_Playing = false; }
        public bool enableEmission { get; set; }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool isKinematic;
    }

    // Attributes the scripts carry; they change nothing here.
    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class DisallowMultipleComponent : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class TooltipAttribute : Attribute { public TooltipAttribute(string t) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string h) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class SpaceAttribute : Attribute { public SpaceAttribute() { } public SpaceAttribute(float h) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class MultilineAttribute : Attribute { public MultilineAttribute() { } public MultilineAttribute(int l) { } }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute
    {
        public readonly float min, max;
        public RangeAttribute(float min, float max) { this.min = min; this.max = max; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }

    public class AndroidJavaException : Exception
    {
        public AndroidJavaException(string message) : base(message) { }
    }
}
