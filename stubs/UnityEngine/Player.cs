// The host's part that the engine would play (not engine API): Player keeps the objects, the build list,
// time, the pointer and keys, and runs frames in the engine's order. Tests, the example and any other
// host code drive the game through it and the engine's own API only.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Player
    {
        public const float FrameTime = 1f / 60f;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static int frameCount;
        internal static double scaledTime, unscaledTime;
        internal static int pendingScene = -1;
        internal static Scene activeScene = new Scene("", -1);
        internal static RenderTexture renderTarget;
        static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        // pointer and keys
        internal static Vector3 mousePosition;
        internal static bool mouseHeld, mouseDown, mouseUp;
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> keysPending = new HashSet<KeyCode>();
        internal static float scroll;
        static bool pressPending, releasePending;
        static GameObject pressTarget, mouseTarget;
        static float scrollPending;

        /// <summary>The scenes of the build, in build order.</summary>
        public static List<string> BuildList { get; } = new List<string>();
        public static List<string> OpenedUrls { get; } = new List<string>();
        public static List<string> AndroidCalls { get; } = new List<string>();
        public static List<GLQuad> GLQuads { get; } = new List<GLQuad>();
        public static List<RenderTexture> GLClears { get; } = new List<RenderTexture>();
        /// <summary>Exceptions thrown by the game's scripts; the engine logs them and goes on.</summary>
        public static List<Exception> Errors { get; } = new List<Exception>();

        public sealed class GLQuad
        {
            public RenderTexture Target { get; internal set; }
            public Vector3[] Vertices { get; internal set; }
        }

        internal sealed class InvokeEntry
        {
            internal readonly string method;
            internal readonly float rate;
            internal double due;
            internal readonly int frame;

            internal InvokeEntry(string method, float delay, float rate)
            {
                this.method = method;
                this.rate = rate;
                due = scaledTime + delay;
                frame = frameCount;
            }
        }

        internal static void ReportException(Exception e)
        {
            Errors.Add(e);
            Console.Error.WriteLine(e);
        }

        public static void Reset()
        {
            foreach (GameObject go in objects.ToList()) go.DestroyNow();
            objects.Clear();
            behaviours.Clear();
            destroyQueue.Clear();
            touching.Clear();
            frameCount = 0;
            scaledTime = unscaledTime = 0;
            Time.timeScale = 1;
            Time.deltaTime = Time.unscaledDeltaTime = 0;
            pendingScene = -1;
            activeScene = new Scene("", -1);
            SceneManager.ClearHandlers();
            mousePosition = Vector3.zero;
            mouseHeld = mouseDown = mouseUp = pressPending = releasePending = false;
            pressTarget = mouseTarget = null;
            scroll = scrollPending = 0;
            keys.Clear();
            keysDown.Clear();
            keysPending.Clear();
            BuildList.Clear();
            OpenedUrls.Clear();
            AndroidCalls.Clear();
            GLQuads.Clear();
            GLClears.Clear();
            Errors.Clear();
            DG.Tweening.DOTween.Clear();
            iTween.Clear();
            EventSystems.EventSystem.current = null;
            PlayerPrefs.Reload();
            Resources.Clear();
        }

        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / FrameTime);
            for (int i = 0; i < frames; i++) Frame();
        }

        public static void Frame() { Frame(FrameTime); }

        public static void Frame(float dt)
        {
            frameCount++;
            Time.unscaledDeltaTime = dt;
            Time.deltaTime = dt * Time.timeScale;
            unscaledTime += dt;
            scaledTime += Time.deltaTime;

            foreach (MonoBehaviour mb in Live())
            {
                if (!mb.started && mb.awoken && mb.enabled)
                {
                    mb.started = true;
                    mb.Call("Start");
                }
            }

            Pointer();

            foreach (MonoBehaviour mb in Live())
            {
                if (mb.started && mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) mb.Call("Update");
            }

            foreach (MonoBehaviour mb in Live())
            {
                foreach (Coroutine c in mb.coroutines.ToList())
                {
                    if (c.Due && !mb.destroyed && mb.gameObject.activeInHierarchy) c.Step();
                }
                foreach (InvokeEntry inv in mb.invokes.ToList())
                {
                    if (frameCount > inv.frame && scaledTime >= inv.due - 1e-6 && !mb.destroyed && mb.gameObject.activeInHierarchy)
                    {
                        if (inv.rate < 0) mb.invokes.Remove(inv);
                        else inv.due += Math.Max(inv.rate, 1e-4f);
                        mb.Call(inv.method);
                    }
                }
            }

            DG.Tweening.DOTween.Tick(Time.deltaTime);
            iTween.Tick(Time.deltaTime);
            // Triggers are tested once per frame after Update, by axis-aligned bounds overlap with
            // no Rigidbody needed, and only OnTriggerEnter is sent, while the engine tests them in
            // the physics step and also sends OnTriggerStay and OnTriggerExit.
            Triggers();

            foreach (Camera cam in LiveComponents<Camera>().ToList())
            {
                if (!cam.enabled) continue;
                renderTarget = cam.targetTexture;
                foreach (MonoBehaviour mb in cam.gameObject.components.OfType<MonoBehaviour>().ToList())
                {
                    if (mb.enabled) mb.Call("OnPostRender");
                }
                renderTarget = null;
            }

            foreach (Object o in destroyQueue.ToList())
            {
                if (o is GameObject go) go.DestroyNow();
                else if (o is Component c && !c.destroyed)
                {
                    // A destroyed component gets OnDestroy only, without the OnDisable the engine
                    // sends first.
                    if (c is MonoBehaviour mb && mb.awoken) mb.Call("OnDestroy");
                    c.destroyed = true;
                    c.gameObject.components.Remove(c);
                }
            }
            destroyQueue.Clear();
            Sweep();

            if (pendingScene >= 0)
            {
                int index = pendingScene;
                pendingScene = -1;
                foreach (GameObject go in objects.ToList())
                {
                    if (!go.transform.root.gameObject.keepOnLoad) go.DestroyNow();
                }
                Sweep();
                activeScene = new Scene(BuildList[index], index);
                SceneManager.RaiseLoaded(activeScene);
            }
        }

        static void Sweep()
        {
            objects.RemoveAll(o => o.destroyed);
            behaviours.RemoveAll(b => b.destroyed);
            touching.RemoveWhere(p => p.Item1.destroyed || p.Item2.destroyed);
        }

        static List<MonoBehaviour> Live()
        {
            return behaviours.Where(b => !b.destroyed && b.gameObject.activeInHierarchy).ToList();
        }

        internal static IEnumerable<T> LiveComponents<T>() where T : Component
        {
            return objects.Where(o => !o.destroyed && o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).Where(c => !c.destroyed);
        }

        static void Triggers()
        {
            List<Collider> all = LiveComponents<Collider>().Where(c => c.enabled).ToList();
            var now = new HashSet<(Collider, Collider)>();
            foreach (Collider a in all.Where(c => c.isTrigger))
            {
                foreach (Collider b in all)
                {
                    if (a == b || a.gameObject == b.gameObject || !a.bounds.Intersects(b.bounds)) continue;
                    var pair = a.GetHashCode() < b.GetHashCode() ? (a, b) : (b, a);
                    now.Add(pair);
                }
            }
            foreach (var pair in now)
            {
                if (touching.Contains(pair)) continue;
                SendToBehaviours(pair.Item1.gameObject, "OnTriggerEnter", pair.Item2);
                SendToBehaviours(pair.Item2.gameObject, "OnTriggerEnter", pair.Item1);
            }
            touching.Clear();
            touching.UnionWith(now);
        }

        static void SendToBehaviours(GameObject go, string message, object value = null)
        {
            if (go == null) return;
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList()) mb.Call(message, value);
        }

        static void Pointer()
        {
            mouseDown = mouseUp = false;
            keysDown.Clear();
            keysDown.UnionWith(keysPending);
            keysPending.Clear();
            scroll = scrollPending;
            scrollPending = 0;
            if (pressPending)
            {
                pressPending = false;
                mouseHeld = mouseDown = true;
                mouseTarget = null;
                // The pressed object is the one given to Press, not found by a raycast at the
                // pointer, so a press at a bare screen point reaches no OnMouseDown.
                Collider col = pressTarget != null ? pressTarget.GetComponent<Collider>() : null;
                if (col != null && col.enabled && pressTarget.activeInHierarchy)
                {
                    mouseTarget = pressTarget;
                    SendToBehaviours(mouseTarget, "OnMouseDown");
                }
            }
            else if (mouseHeld && !releasePending)
            {
                SendToBehaviours(mouseTarget, "OnMouseDrag");
            }
            if (releasePending)
            {
                releasePending = false;
                mouseHeld = false;
                mouseUp = true;
                GameObject target = mouseTarget;
                mouseTarget = null;
                if (target != null)
                {
                    SendToBehaviours(target, "OnMouseUp");
                    Collider col = target.GetComponent<Collider>();
                    Vector3 p = ScreenToWorld(mousePosition);
                    Bounds b = col != null ? col.bounds : new Bounds();
                    // The release counts as a click when the pointer's world point lies within the
                    // collider's bounds on x and y only, while the engine raycasts against the
                    // collider.
                    if (col != null && p.x >= b.min.x && p.x <= b.max.x && p.y >= b.min.y && p.y <= b.max.y)
                    {
                        SendToBehaviours(target, "OnMouseUpAsButton");
                    }
                }
            }
        }

        static Vector3 ScreenToWorld(Vector3 p)
        {
            Camera cam = Camera.main;
            return cam != null ? cam.ScreenToWorldPoint(p) : Camera.ScreenToWorld(p, Vector3.zero, 5);
        }

        /// <summary>The screen point of an object's position, as the main camera sees it.</summary>
        public static Vector3 ScreenPoint(GameObject go)
        {
            Camera cam = Camera.main;
            Vector3 p = go.transform.position;
            return cam != null ? cam.WorldToScreenPoint(p) : Camera.WorldToScreen(p, Vector3.zero, 5);
        }

        /// <summary>Presses the pointer on an object, at its position on the screen.</summary>
        public static void Press(GameObject go)
        {
            Vector3 p = ScreenPoint(go);
            mousePosition = new Vector3(p.x, p.y, 0);
            pressTarget = go;
            pressPending = true;
        }

        /// <summary>Presses the pointer at a bare screen point.</summary>
        public static void Press(Vector2 screenPoint)
        {
            mousePosition = screenPoint;
            pressTarget = null;
            pressPending = true;
        }

        public static void Move(Vector2 screenPoint) { mousePosition = screenPoint; }

        public static void Release() { releasePending = true; }

        /// <summary>Moves the mouse wheel by delta for the next frame.</summary>
        public static void Scroll(float delta) { scrollPending = delta; }

        /// <summary>A click: on a UI Button its onClick, elsewhere press, frame, release, frame.</summary>
        public static void Click(GameObject go)
        {
            UI.Button button = go.GetComponent<UI.Button>();
            if (button != null)
            {
                if (!button.enabled) return;
                EventSystems.EventSystem.current?.SetSelectedGameObject(go);
                try { button.onClick.Invoke(); }
                catch (Exception e) { ReportException(e); }
                return;
            }
            Press(go);
            Frame();
            Release();
            Frame();
        }

        /// <summary>Presses a key from the next frame on, until KeyUp; GetKeyDown sees only that frame.</summary>
        public static void KeyDown(KeyCode key)
        {
            if (keys.Add(key)) keysPending.Add(key);
        }

        public static void KeyUp(KeyCode key) { keys.Remove(key); }

        internal static void RequestScene(int index) { pendingScene = index; }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float time { get { return (float)Player.scaledTime; } }
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
    }

    /// <summary>
    /// Only these two keys exist, against the engine's full key set.
    /// </summary>
    public enum KeyCode { None, Escape }

    public static class Input
    {
        public static bool multiTouchEnabled { get; set; } = true;
        public static Vector3 mousePosition { get { return Player.mousePosition; } }
        public static Vector2 mouseScrollDelta { get { return new Vector2(0, Player.scroll); } }

        /// <summary>
        /// Only the left button (0) is tracked; the right and middle buttons always read false
        /// here.
        /// </summary>
        public static bool GetMouseButton(int button) { return button == 0 && Player.mouseHeld; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && Player.mouseDown; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && Player.mouseUp; }
        public static bool GetKeyDown(KeyCode key) { return Player.keysDown.Contains(key); }
    }

    public enum ScreenOrientation { Portrait, LandscapeLeft }

    public static class Screen
    {
        /// <summary>
        /// The screen is fixed at 800 by 480 pixels, whatever the display.
        /// </summary>
        public static int width { get { return 800; } }
        public static int height { get { return 480; } }
        public static ScreenOrientation orientation { get; set; }
    }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    public static class Application
    {
        public static int loadedLevel { get { return Player.activeScene.buildIndex; } }

        public static void LoadLevel(int index) { SceneManager.LoadScene(index); }
        public static void LoadLevel(string name) { SceneManager.LoadScene(name); }

        /// <summary>
        /// Nothing is opened; the address is printed and recorded in OpenedUrls.
        /// </summary>
        public static void OpenURL(string url)
        {
            Console.WriteLine("[open url] " + url);
            Player.OpenedUrls.Add(url);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public Scene(string name, int buildIndex) { this.name = name; this.buildIndex = buildIndex; }

        public string name { get; }
        public int buildIndex { get; }
    }

    public class AsyncOperation : YieldInstruction { }

    public static class SceneManager
    {
        public static event Events.UnityAction<Scene, LoadSceneMode> sceneLoaded;

        internal static void ClearHandlers() { sceneLoaded = null; }

        /// <summary>
        /// sceneLoaded always reports LoadSceneMode.Single, since no load here takes a mode.
        /// </summary>
        internal static void RaiseLoaded(Scene scene) { sceneLoaded?.Invoke(scene, LoadSceneMode.Single); }

        public static Scene GetActiveScene() { return Player.activeScene; }

        public static void LoadScene(string sceneName)
        {
            int index = Player.BuildList.FindIndex(s => string.Equals(s, sceneName, StringComparison.OrdinalIgnoreCase));
            if (index < 0)
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
                return;
            }
            Player.RequestScene(index);
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            if (sceneBuildIndex < 0 || sceneBuildIndex >= Player.BuildList.Count)
            {
                Debug.LogError("Cannot load scene: Invalid scene index " + sceneBuildIndex + ".");
                return;
            }
            Player.RequestScene(sceneBuildIndex);
        }

        /// <summary>
        /// The load is queued exactly as LoadScene queues it and happens at the end of the current
        /// frame; the returned operation carries no progress, isDone or allowSceneActivation, and
        /// yielding it resumes the next frame as null would.
        /// </summary>
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            LoadScene(sceneName);
            return new AsyncOperation();
        }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            LoadScene(sceneBuildIndex);
            return new AsyncOperation();
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) { listeners.Add(call); }

        public void Invoke()
        {
            foreach (UnityAction a in listeners.ToList()) a();
        }
    }
}
