// Stand-in for Unity's built-in components and assets: Camera (orthographic screen-to-world math), renderers,
// materials, shaders, sprites, textures, TextMesh, Animator (keeps its integer parameters), AudioSource and
// AudioClip (record what plays), colliders (boxes around the transform, used by Engine's trigger pass),
// Rigidbody, GUI (records what OnGUI draws) and the scene manager.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        public float orthographicSize { get; set; } = 5f;
        public int pixelWidth { get { return Screen.width; } }
        public int pixelHeight { get { return Screen.height; } }

        /// <summary>
        /// Orthographic full-screen math for every camera, unlike Unity's, which also handles
        /// perspective cameras.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float unitsPerPixel = orthographicSize * 2f / Screen.height;
            Vector3 local = new Vector3((position.x - Screen.width * 0.5f) * unitsPerPixel, (position.y - Screen.height * 0.5f) * unitsPerPixel, position.z);
            return transform.position + transform.rotation * local;
        }
    }

    public class Shader : Object { }

    public class Material : Object
    {
        public Shader shader { get; set; }
    }

    public class Renderer : Component
    {
        Material m_Material;
        /// <summary>
        /// The first read makes a blank Material; Unity's returns a copy of the renderer's shared
        /// material.
        /// </summary>
        public Material material { get { return m_Material ?? (m_Material = new Material()); } set { m_Material = value; } }
    }

    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }

    public sealed class SpriteRenderer : Renderer { }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public sealed class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public sealed class Sprite : Object
    {
        public Texture2D texture { get; private set; }

        /// <summary>
        /// Rect and pivot are dropped here; Unity's sprite keeps them.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture }; }
    }

    public sealed class TextMesh : Component
    {
        public string text { get; set; }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, int> m_Ints = new Dictionary<string, int>();
        public float speed { get; set; } = 1f;
        public void SetInteger(string name, int value) { m_Ints[name] = value; }
        public int GetInteger(string name) { int v; return m_Ints.TryGetValue(name, out v) ? v : 0; }
    }

    public sealed class AudioClip : Object { }

    public class AudioBehaviour : Behaviour { }

    /// <summary>Records instead of sounding: isPlaying, the clip and the one-shots played (in Played).</summary>
    public sealed class AudioSource : AudioBehaviour
    {
        public static readonly List<string> Played = new List<string>();
        public bool isPlaying { get; private set; }

        /// <summary>
        /// isPlaying stays true until Pause; in Unity it turns false when the clip ends.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Pause() { isPlaying = false; }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            lock (Played)
            {
                Played.Add(clip != null ? clip.name : "(none)");
            }
        }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        /// <summary>
        /// True by default here; Unity colliders start with isTrigger false.
        /// </summary>
        public bool isTrigger { get; set; } = true;

        internal virtual Vector3 Extents { get { return new Vector3(0.5f, 0.5f, 0.5f); } }

        /// <summary>
        /// Axis-aligned box at the transform's position that ignores rotation and any collider
        /// centre, unlike Unity's bounds.
        /// </summary>
        internal void Bounds(out Vector3 worldCenter, out Vector3 half)
        {
            Vector3 s = transform.lossyScale;
            s = new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z));
            worldCenter = transform.position;
            half = Vector3.Scale(Extents, s);
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size { get; set; } = Vector3.one;
        internal override Vector3 Extents { get { return size * 0.5f; } }
    }

    public class CapsuleCollider : Collider
    {
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        internal override Vector3 Extents { get { return new Vector3(radius, Math.Max(height * 0.5f, radius), radius); } }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic { get; set; }
        public bool useGravity { get; set; } = true;
    }

    public struct Ray { }
    public struct RaycastHit { }

    public class GUI
    {
        public static Color color { get; set; } = Color.white;
        public static int depth { get; set; }

        /// <summary>What OnGUI drew this frame: each texture's name with the alpha of GUI.color.</summary>
        public static readonly List<KeyValuePair<string, float>> Drawn = new List<KeyValuePair<string, float>>();

        public static void DrawTexture(Rect position, Texture image)
        {
            if (Drawn.Count > 16) Drawn.RemoveAt(0);
            Drawn.Add(new KeyValuePair<string, float>(image != null ? image.name : "(none)", color.a));
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) { Engine.RequestLoad(sceneBuildIndex); }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { return Engine.RequestLoadAsync(sceneBuildIndex); }
    }
}

namespace UnityEngine.Audio
{
    /// <summary>Records which snapshot the mixer is moving to (Current).</summary>
    public class AudioMixerSnapshot : Object
    {
        public static AudioMixerSnapshot Current { get; private set; }

        /// <summary>
        /// Switches at once and ignores timeToReach; Unity blends over that time.
        /// </summary>
        public void TransitionTo(float timeToReach) { Current = this; }

        internal static void Reset() { Current = null; }
    }
}
