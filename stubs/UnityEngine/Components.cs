// Stand-in for the engine's built-in components and services that the game's scripts use: renderers and
// sprites, colliders, the orthographic camera, audio, particles, PlayerPrefs (kept in a file), Resources
// (blank placeholder sprites: all art is missing), the render-texture and GL calls of MaskCamera (kept as
// quads, nothing is drawn) and the Android bridge (an ad host that cannot be had: calls are logged).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Sprite : Object
    {
        internal Sprite() { }
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public int sortingOrder { get; set; }

        /// <summary>A sprite is one world unit square, scaled by the lossy scale and centred on the position.</summary>
        public Bounds bounds
        {
            // Unity takes a sprite renderer's bounds from the sprite's own size; this stub counts
            // every sprite as one unit square, so a lossy scale of (2, -3) gives a 2 by 3 box.
            get
            {
                Vector3 s = transform.lossyScale;
                return new Bounds(transform.position, new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), 0));
            }
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public bool flipX { get; set; }
    }

    public class MeshRenderer : Renderer { }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }

        /// <summary>
        /// The base stub gives a point at the position with zero size, where Unity gives the
        /// collider's real extent.
        /// </summary>
        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;

        public override Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                Vector3 c = transform.position + Vector3.Scale(s, center);
                Vector3 sz = Vector3.Scale(s, size);
                return new Bounds(c, new Vector3(Mathf.Abs(sz.x), Mathf.Abs(sz.y), Mathf.Abs(sz.z)));
            }
        }
    }

    public class Collider2D : Component { }

    public class Camera : Behaviour
    {
        /// <summary>
        /// A camera in this stub starts orthographic, while one added in Unity starts in
        /// perspective.
        /// </summary>
        public bool orthographic { get; set; } = true;
        public float orthographicSize { get; set; } = 5;
        public RenderTexture targetTexture { get; set; }

        public static Camera main
        {
            get { return Player.LiveComponents<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera"); }
        }

        public Vector3 ScreenToWorldPoint(Vector3 p) { return ScreenToWorld(p, transform.position, orthographicSize); }

        public Vector3 WorldToScreenPoint(Vector3 p) { return WorldToScreen(p, transform.position, orthographicSize); }

        internal static Vector3 ScreenToWorld(Vector3 p, Vector3 cam, float size)
        {
            float unit = Screen.height / 2f / size;
            return new Vector3(cam.x + (p.x - Screen.width / 2f) / unit, cam.y + (p.y - Screen.height / 2f) / unit, cam.z + p.z);
        }

        internal static Vector3 WorldToScreen(Vector3 p, Vector3 cam, float size)
        {
            float unit = Screen.height / 2f / size;
            return new Vector3(Screen.width / 2f + (p.x - cam.x) * unit, Screen.height / 2f + (p.y - cam.y) * unit, p.z - cam.z);
        }
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, length = (float)lengthSamples / frequency };
        }
    }

    public class AudioSource : Behaviour
    {
        bool playing;
        double startAt;

        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool mute { get; set; }

        public bool isPlaying
        {
            get
            {
                if (!playing || Player.unscaledTime < startAt - 1e-6) return false;
                return clip == null || loop || Player.unscaledTime < startAt + clip.length;
            }
        }

        public void Play() { PlayDelayed(0); }

        public void PlayDelayed(float delay)
        {
            if (!enabled || !gameObject.activeInHierarchy)
            {
                Debug.LogWarning("Can not play a disabled audio source");
                return;
            }
            playing = true;
            startAt = Player.unscaledTime + delay;
        }

        public void Stop() { playing = false; }

        internal override void OnEnabledChanged(bool value)
        {
            if (!value) playing = false;
        }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        /// <summary>
        /// Only sets the flag: no particles are made, and child systems are not played as Unity
        /// does by default.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public enum RenderTextureFormat { ARGB32 }
    public enum TextureWrapMode { Repeat, Clamp }
    public enum FilterMode { Point, Bilinear }

    public class RenderTexture : Texture
    {
        /// <summary>
        /// depth and format are ignored; only width and height are kept.
        /// </summary>
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
        {
            this.width = width;
            this.height = height;
        }

        public int anisoLevel { get; set; }
        public TextureWrapMode wrapMode { get; set; }
        public FilterMode filterMode { get; set; }
    }

    public class Shader : Object
    {
        /// <summary>
        /// Never null in this stub: any name gives a new shader with that name, where Unity returns
        /// null for a shader it cannot find.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Material : Object
    {
        readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

        public Material(Shader shader) { name = shader.name; }

        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
        /// <summary>
        /// passCount is fixed at 1 and SetPass always reports success, though nothing is drawn.
        /// </summary>
        public int passCount { get { return 1; } }

        public bool SetPass(int pass) { return true; }
        public void SetTexture(string name, Texture value) { textures[name] = value; }
        public Texture GetTexture(string name) { return textures.TryGetValue(name, out Texture t) ? t : null; }
    }

    /// <summary>Draws nothing: each quad's four vertices and each clear are kept in Player, with the target.</summary>
    public static class GL
    {
        public const int QUADS = 7;
        static List<Vector3> vertices = new List<Vector3>();

        public static void PushMatrix() { }
        public static void PopMatrix() { }
        public static void LoadOrtho() { }
        public static void Color(Color c) { }
        public static void TexCoord2(float x, float y) { }
        public static void Begin(int mode) { vertices = new List<Vector3>(); }
        public static void Vertex3(float x, float y, float z) { vertices.Add(new Vector3(x, y, z)); }

        public static void End()
        {
            for (int i = 0; i + 3 < vertices.Count; i += 4)
            {
                Player.GLQuads.Add(new Player.GLQuad { Target = Player.renderTarget, Vertices = vertices.Skip(i).Take(4).ToArray() });
            }
            vertices = new List<Vector3>();
        }

        public static void Clear(bool clearDepth, bool clearColor, Color backgroundColor)
        {
            Player.GLClears.Add(Player.renderTarget);
        }
    }

    /// <summary>Kept in memory and written through to playerprefs.txt in the folder that PLAYERPREFS_DIR names.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;

        static string FilePath
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("PLAYERPREFS_DIR");
                if (string.IsNullOrEmpty(dir)) dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".playerprefs");
                return Path.Combine(dir, "playerprefs.txt");
            }
        }

        internal static void Reload() { values = null; }

        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, object>();
                if (File.Exists(FilePath))
                {
                    foreach (string line in File.ReadAllLines(FilePath))
                    {
                        string[] parts = line.Split('\t');
                        if (parts.Length != 3) continue;
                        string key = Uri.UnescapeDataString(parts[0]);
                        if (parts[1] == "i") values[key] = int.Parse(parts[2]);
                        else values[key] = Uri.UnescapeDataString(parts[2]);
                    }
                }
                return values;
            }
        }

        static void Write()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            File.WriteAllLines(FilePath, Values.Select(kv => Uri.EscapeDataString(kv.Key) + "\t" + (kv.Value is int ? "i\t" + kv.Value : "s\t" + Uri.EscapeDataString((string)kv.Value))));
        }

        public static int GetInt(string key) { return Values.TryGetValue(key, out object v) && v is int i ? i : 0; }
        public static string GetString(string key) { return Values.TryGetValue(key, out object v) && v is string s ? s : ""; }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }

        /// <summary>
        /// Each set rewrites the whole file at once, where Unity keeps changes in memory until Save
        /// or a normal quit.
        /// </summary>
        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            Write();
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
            Write();
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Write();
        }

        public static void Save() { Write(); }
    }

    /// <summary>All of the game's art is missing: every path gives a blank sprite named after its last part.</summary>
    public static class Resources
    {
        static readonly Dictionary<string, Sprite> loaded = new Dictionary<string, Sprite>();

        internal static void Clear() { loaded.Clear(); }

        public static T Load<T>(string path) where T : Object
        {
            // Any type but Sprite gives null, and any path gives a sprite, never null as Unity
            // gives for a missing asset; the same path returns the same sprite until Clear.
            if (typeof(T) != typeof(Sprite)) return null;
            if (!loaded.TryGetValue(path, out Sprite s))
            {
                s = new Sprite { name = path.Substring(path.LastIndexOf('/') + 1) };
                loaded[path] = s;
            }
            return (T)(Object)s;
        }
    }

    /// <summary>The Java bridge: no Android host here, so each call is logged and kept in Player.AndroidCalls.</summary>
    public class AndroidJavaObject : IDisposable
    {
        public void Call(string methodName, params object[] args)
        {
            Console.WriteLine("[android] " + methodName);
            Player.AndroidCalls.Add(methodName);
        }

        public T GetStatic<T>(string fieldName) where T : class
        {
            // Only asking for an AndroidJavaObject gives an object, a fresh empty one; any other
            // type gives null.
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject() : null;
        }

        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        /// <summary>
        /// className is ignored, so every class behaves the same and its calls are only logged.
        /// </summary>
        public AndroidJavaClass(string className) { }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text { get; set; } = "";
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite { get; set; }
        public Sprite overrideSprite { get; set; }
    }

    public class Button : MonoBehaviour
    {
        public class ButtonClickedEvent : Events.UnityEvent { }

        public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();
    }

    public class ScrollRect : MonoBehaviour { }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current { get; set; }

        public GameObject currentSelectedGameObject { get; private set; }

        void OnEnable() { current = this; }

        public void SetSelectedGameObject(GameObject selected) { currentSelectedGameObject = selected; }
    }
}
