// Stand-in for the engine's object model: Object (with the engine's "fake null" for destroyed objects),
// GameObject, Component, Transform, Behaviour and MonoBehaviour with its messages, coroutines and invokes.
// The frame loop that drives them is Player (Player.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed;
            bool bNull = ReferenceEquals(b, null) || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static void Destroy(Object obj)
        {
            if (obj != null) Player.destroyQueue.Add(obj);
        }

        /// <summary>
        /// Takes only a GameObject, while the engine's DestroyImmediate takes any Object, so a
        /// component can't be destroyed this way here.
        /// </summary>
        public static void DestroyImmediate(GameObject obj)
        {
            if (obj != null) obj.DestroyNow();
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.keepOnLoad = true;
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // The original is cast to GameObject, so passing a component throws
            // InvalidCastException here, while the engine clones the component's GameObject and
            // returns the matching component of the copy.
            GameObject copy = ((GameObject)(Object)original).Clone(null);
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.localEulerAngles = rotation.euler;
            copy.ActivateTree();
            return (T)(Object)copy;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Found<T>().ToArray();
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return Found<T>().FirstOrDefault();
        }

        // The live, active objects' first component of type T, in the order they were made.
        static IEnumerable<T> Found<T>() where T : Object
        {
            // Each object gives at most its first component of type T, so an object carrying two
            // such components contributes one here, while the engine returns every component of
            // the type.
            return Player.objects.Where(go => !go.destroyed && go.activeInHierarchy).Select(go => go.GetComponent<T>()).Where(c => c != null);
        }

        internal Object CloneMembers() { return (Object)MemberwiseClone(); }

        public override string ToString() { return name + " (" + GetType().Name + ")"; }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfFlag = true;
        internal bool keepOnLoad;
        string tagName = "Untagged";

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            Player.objects.Add(this);
            components.Add(new Transform { gameObject = this });
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public string tag { get { return tagName; } set { tagName = value; } }
        public bool activeSelf { get { return activeSelfFlag; } }

        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parentTransform)
                {
                    if (!t.gameObject.activeSelfFlag) return false;
                }
                return !destroyed;
            }
        }

        /// <summary>
        /// Matches the whole name only, so a path with slashes finds nothing here, while the engine
        /// walks such a path through the hierarchy.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject go in Player.objects)
            {
                if (!go.destroyed && go.name == name && go.activeInHierarchy) return go;
            }
            return null;
        }

        public T GetComponent<T>() where T : Object
        {
            foreach (Component c in components)
            {
                if (c is T t && !c.destroyed) return t;
            }
            return null;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return (T)AddComponent(typeof(T));
        }

        internal Component AddComponent(Type type)
        {
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (!components.Any(c => req.type.IsInstanceOfType(c))) AddComponent(req.type);
            }
            Component comp = (Component)Activator.CreateInstance(type);
            comp.gameObject = this;
            components.Add(comp);
            if (comp is MonoBehaviour mb)
            {
                Player.behaviours.Add(mb);
                if (activeInHierarchy) mb.Wake();
            }
            return comp;
        }

        public void SetActive(bool value)
        {
            if (activeSelfFlag == value) return;
            if (value)
            {
                activeSelfFlag = true;
                if (activeInHierarchy) ActivateTree();
            }
            else
            {
                bool wasActive = activeInHierarchy;
                if (wasActive) DeactivateTree();
                activeSelfFlag = false;
            }
        }

        internal void ActivateTree()
        {
            if (!activeInHierarchy) return;
            foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToList()) mb.Wake();
            foreach (Transform child in transform.children.ToList()) child.gameObject.ActivateTree();
        }

        void DeactivateTree()
        {
            if (!activeSelfFlag) return;
            foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToList())
            {
                if (mb.enabled && mb.awoken) mb.Call("OnDisable");
                mb.coroutines.Clear();
            }
            foreach (Transform child in transform.children.ToList()) child.gameObject.DeactivateTree();
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null); }

        public void SendMessage(string methodName, object value)
        {
            bool found = false;
            foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToList())
            {
                found |= mb.Call(methodName, value);
            }
            if (!found) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        internal GameObject Clone(Transform parent)
        {
            GameObject copy = new GameObject(name);
            copy.activeSelfFlag = activeSelfFlag;
            copy.tag = tag;
            copy.transform.SetParent(parent, false);
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localScale = transform.localScale;
            copy.transform.localEulerAngles = transform.localEulerAngles;
            foreach (Component c in components.Skip(1))
            {
                Component cc = (Component)c.CloneMembers();
                cc.gameObject = copy;
                if (cc is MonoBehaviour mb)
                {
                    mb.ResetState();
                    Player.behaviours.Add(mb);
                }
                copy.components.Add(cc);
            }
            foreach (Transform child in transform.children) child.gameObject.Clone(copy.transform);
            return copy;
        }

        internal void DestroyNow()
        {
            if (destroyed) return;
            foreach (Transform child in transform.children.ToList()) child.gameObject.DestroyNow();
            // Only OnDestroy is sent here; the engine first sends OnDisable to enabled behaviours
            // on an active object being destroyed.
            foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToList())
            {
                if (mb.awoken) mb.Call("OnDestroy");
            }
            foreach (Component c in components) c.destroyed = true;
            destroyed = true;
            transform.parentTransform?.children.Remove(transform);
        }
    }

    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject { get { return go; } internal set { go = value; } }
        public Transform transform { get { return go.transform; } }
        public override string name { get { return go.name; } set { go.name = value; } }
        public string tag { get { return go.tag; } set { go.tag = value; } }

        public T GetComponent<T>() where T : Object { return go.GetComponent<T>(); }
    }

    public class Transform : Component
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 local;
        Vector3 scale = Vector3.one;
        Vector3 localEuler;

        public Vector3 localPosition { get { return local; } set { local = value; } }
        public Vector3 localScale { get { return scale; } set { scale = value; } }
        public Vector3 localEulerAngles { get { return localEuler; } set { localEuler = value; } }

        public Vector3 lossyScale
        {
            get { return parentTransform == null ? scale : Vector3.Scale(parentTransform.lossyScale, scale); }
        }

        public Vector3 position
        {
            // The parent's rotation is ignored: the world position is the parent's position plus
            // the local position scaled by the parent's lossy scale, while the engine also rotates
            // that offset.
            get { return parentTransform == null ? local : parentTransform.position + Vector3.Scale(parentTransform.lossyScale, local); }
            set
            {
                if (parentTransform == null) { local = value; return; }
                Vector3 p = parentTransform.position;
                Vector3 s = parentTransform.lossyScale;
                local = new Vector3(Divide(value.x - p.x, s.x, local.x), Divide(value.y - p.y, s.y, local.y), Divide(value.z - p.z, s.z, local.z));
            }
        }

        static float Divide(float d, float s, float keep) { return s == 0 ? keep : d / s; }

        public Vector3 eulerAngles
        {
            get
            {
                // Parent and local Euler angles are added per axis and wrapped to [0, 360), e.g.
                // parent (0, 350, 0) and local (0, 20, 0) give (0, 10, 0), while the engine
                // composes the rotations as quaternions.
                Vector3 e = parentTransform == null ? localEuler : parentTransform.eulerAngles + localEuler;
                return new Vector3(Mathf.Repeat(e.x, 360), Mathf.Repeat(e.y, 360), Mathf.Repeat(e.z, 360));
            }
            set { localEuler = parentTransform == null ? value : value - parentTransform.eulerAngles; }
        }

        /// <summary>
        /// Adds the angles to the local Euler angles, so it always acts in local space and never
        /// composes rotations as the engine's Rotate does.
        /// </summary>
        public void Rotate(Vector3 eulers) { localEuler = localEuler + eulers; }

        public Transform parent { get { return parentTransform; } set { SetParent(value); } }

        public void SetParent(Transform p) { SetParent(p, true); }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 world = position;
            parentTransform?.children.Remove(this);
            parentTransform = p;
            p?.children.Add(this);
            if (worldPositionStays) position = world;
        }

        public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index)
        {
            if (index < 0 || index >= children.Count) throw new UnityException("Transform child out of bounds");
            return children[index];
        }
    }

    public class Behaviour : Component
    {
        bool enabledFlag = true;

        public bool enabled
        {
            get { return enabledFlag; }
            set
            {
                if (enabledFlag == value) return;
                enabledFlag = value;
                OnEnabledChanged(value);
            }
        }

        internal virtual void OnEnabledChanged(bool value) { }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal List<Coroutine> coroutines = new List<Coroutine>();
        internal List<Player.InvokeEntry> invokes = new List<Player.InvokeEntry>();

        static readonly Dictionary<(Type, string, int), MethodInfo> methodCache = new Dictionary<(Type, string, int), MethodInfo>();

        internal void ResetState()
        {
            awoken = false;
            started = false;
            coroutines = new List<Coroutine>();
            invokes = new List<Player.InvokeEntry>();
        }

        internal void Wake()
        {
            if (!awoken)
            {
                awoken = true;
                Call("Awake");
            }
            if (enabled && gameObject.activeInHierarchy) Call("OnEnable");
        }

        internal override void OnEnabledChanged(bool value)
        {
            if (awoken && gameObject.activeInHierarchy) Call(value ? "OnEnable" : "OnDisable");
        }

        internal static MethodInfo FindMethod(Type type, string name, int args)
        {
            var key = (type, name, args);
            if (methodCache.TryGetValue(key, out MethodInfo cached)) return cached;
            MethodInfo found = null;
            for (Type t = type; t != null && found == null; t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args);
            }
            methodCache[key] = found;
            return found;
        }

        /// <summary>Calls a message the way the engine does: private too, a returned IEnumerator runs as a coroutine.</summary>
        internal bool Call(string methodName, object value = null)
        {
            MethodInfo m = null;
            if (value != null) m = FindMethod(GetType(), methodName, 1);
            if (m == null) m = FindMethod(GetType(), methodName, 0);
            if (m == null) return false;
            object result;
            try
            {
                result = m.Invoke(this, m.GetParameters().Length == 1 ? new[] { value } : null);
            }
            catch (TargetInvocationException e)
            {
                Player.ReportException(e.InnerException);
                return true;
            }
            if (result is IEnumerator routine) StartCoroutine(routine);
            return true;
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine(this, routine);
            coroutines.Add(c);
            c.Step();
            return c;
        }

        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo m = FindMethod(GetType(), methodName, 0);
            return StartCoroutine((IEnumerator)m.Invoke(this, null));
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine == null) return;
            routine.done = true;
            coroutines.Remove(routine);
        }

        public void Invoke(string methodName, float time)
        {
            invokes.Add(new Player.InvokeEntry(methodName, time, -1));
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            invokes.Add(new Player.InvokeEntry(methodName, time, repeatRate));
        }

        public void CancelInvoke() { invokes.Clear(); }

        public void CancelInvoke(string methodName) { invokes.RemoveAll(i => i.method == methodName); }

        public static void print(object message) { Debug.Log(message); }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        readonly MonoBehaviour owner;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        int readyFrame;
        double readyTime;
        Coroutine waitFor;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            stack.Push(routine);
        }

        internal bool Due
        {
            get
            {
                if (done) return false;
                if (waitFor != null) return waitFor.done;
                return Player.frameCount >= readyFrame && Player.scaledTime >= readyTime - 1e-6;
            }
        }

        internal void Step()
        {
            waitFor = null;
            while (stack.Count > 0)
            {
                IEnumerator top = stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Player.ReportException(e);
                    more = false;
                    stack.Clear();
                    break;
                }
                if (done) return;
                if (!more)
                {
                    stack.Pop();
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested)
                {
                    stack.Push(nested);
                    continue;
                }
                readyFrame = Player.frameCount + 1;
                readyTime = 0;
                if (y is WaitForSeconds w) readyTime = Player.scaledTime + w.seconds;
                else if (y is Coroutine c) waitFor = c;
                return;
            }
            done = true;
            owner.coroutines.Remove(this);
        }
    }

    public class UnityException : Exception
    {
        public UnityException(string message) : base(message) { }
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        internal readonly Type type;

        public RequireComponent(Type type) { this.type = type; }
    }
}
