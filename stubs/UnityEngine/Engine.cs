// Stand-in for the Unity runtime that the Player drives: the object registry, the message loop
// (Awake, OnEnable, Start, Update, LateUpdate, OnDisable, OnDestroy in Unity's order), coroutines,
// Invoke timers, SendMessage, Instantiate and the text placeholders of scenes and prefabs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly List<GameObject> s_Roots = new List<GameObject>();
        static readonly List<MonoBehaviour> s_StartQueue = new List<MonoBehaviour>();
        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<Object> s_DestroyQueue = new List<Object>();
        static readonly List<KeyValuePair<float, Object>> s_DelayedDestroy = new List<KeyValuePair<float, Object>>();
        static readonly List<InvokeTimer> s_Invokes = new List<InvokeTimer>();
        static readonly List<AsyncOperation> s_PendingLoads = new List<AsyncOperation>();
        static readonly Dictionary<string, MethodInfo> s_MethodCache = new Dictionary<string, MethodInfo>();
        static string s_ContentPath;

        /// <summary>Seconds of game clock that one frame advances.</summary>
        public static float FrameStep = 1f / 30f;

        /// <summary>Where the Resources and Scenes folders are.</summary>
        public static string ContentPath
        {
            get { return s_ContentPath ?? AppDomain.CurrentDomain.BaseDirectory; }
            set { s_ContentPath = value; }
        }

        /// <summary>Where Debug output goes (Unity's Player.log).</summary>
        public static TextWriter LogWriter = Console.Error;

        /// <summary>Exceptions that scripts threw and the engine logged.</summary>
        public static int ExceptionCount;
        public static string LastException;

        internal static void RegisterRoot(GameObject go) { if (!s_Roots.Contains(go)) s_Roots.Add(go); }
        internal static void UnregisterRoot(GameObject go) { s_Roots.Remove(go); }

        public static GameObject[] Roots() { return s_Roots.ToArray(); }

        public static List<GameObject> AllSceneObjects()
        {
            List<GameObject> list = new List<GameObject>();
            foreach (GameObject root in s_Roots.ToArray()) Walk(root, list);
            return list;
        }

        static void Walk(GameObject go, List<GameObject> list)
        {
            if (go.m_Destroyed) return;
            list.Add(go);
            foreach (Transform c in go.transform.m_Children.ToArray()) Walk(c.gameObject, list);
        }

        /// <summary>Forgets every object and restarts the clock, as a new run of the player.</summary>
        public static void Reset()
        {
            foreach (GameObject go in s_Roots.ToArray()) { go.m_DontDestroy = false; DestroyNow(go); }
            s_Roots.Clear(); s_StartQueue.Clear(); s_Coroutines.Clear(); s_DestroyQueue.Clear();
            s_DelayedDestroy.Clear(); s_Invokes.Clear(); s_PendingLoads.Clear();
            Resources.ClearCache();
            PlayerPrefs.Reload();
            Time.Reset();
            Input.Reset();
            TouchScreenKeyboard.Reset();
            Application.Reset();
            ExceptionCount = 0;
            LastException = null;
        }

        // ---------------------------------------------------------------- components and messages

        internal static Component CreateComponent(Type type)
        {
            if (!typeof(Component).IsAssignableFrom(type) || type.IsAbstract)
                throw new ArgumentException("Can't add component of type " + type);
            Component c = (Component)Activator.CreateInstance(type, true);
            for (Type t = type; t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Unity's serializer gives every serialized field of a [Serializable] class an instance.
                    Type ft = f.FieldType;
                    if (IsSerialized(f) && f.GetValue(c) == null && ft.IsClass && ft.IsSerializable && !ft.IsArray && !typeof(Object).IsAssignableFrom(ft) && ft.GetConstructor(Type.EmptyTypes) != null)
                        f.SetValue(c, Activator.CreateInstance(ft));
                }
            return c;
        }

        internal static void ComponentAdded(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null && c.gameObject.activeInHierarchy) Activate(mb);
        }

        static void Activate(MonoBehaviour mb)
        {
            if (mb.m_Destroyed) return;
            if (!mb.m_Awoken)
            {
                mb.m_Awoken = true;
                Call(mb, "Awake");
                if (!s_StartQueue.Contains(mb)) s_StartQueue.Add(mb);
            }
            if (mb.m_Enabled && !mb.m_OnEnableCalled && mb.gameObject.activeInHierarchy)
            {
                mb.m_OnEnableCalled = true;
                Call(mb, "OnEnable");
            }
        }

        static void Deactivate(MonoBehaviour mb)
        {
            if (mb.m_OnEnableCalled)
            {
                mb.m_OnEnableCalled = false;
                Call(mb, "OnDisable");
            }
        }

        internal static void EnabledChanged(Behaviour b)
        {
            MonoBehaviour mb = b as MonoBehaviour;
            if (mb == null || mb.gameObject == null || !mb.gameObject.activeInHierarchy) return;
            if (mb.m_Enabled) Activate(mb);
            else Deactivate(mb);
        }

        internal static void ActivationChanged(GameObject go, bool wasActive)
        {
            if (go.activeInHierarchy == wasActive) return;
            ApplyActivation(go, wasActive);
        }

        static void ApplyActivation(GameObject go, bool wasActive)
        {
            if (!go.m_ActiveSelf && !wasActive) return;
            ActivationChangedSingle(go, wasActive);
            foreach (Transform c in go.transform.m_Children.ToArray())
                if (c.gameObject.m_ActiveSelf) ApplyActivation(c.gameObject, wasActive);
        }

        internal static void ActivationChangedSingle(GameObject go, bool wasActive)
        {
            bool now = go.activeInHierarchy;
            if (now == wasActive) return;
            foreach (Component c in go.m_Components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null) continue;
                if (now) Activate(mb);
                else { Deactivate(mb); StopAllCoroutines(mb); }
            }
        }

        static MethodInfo FindMethod(Type type, string name, Type argType)
        {
            string key = type.FullName + ":" + name + ":" + (argType == null ? "" : argType.FullName);
            MethodInfo found;
            if (s_MethodCache.TryGetValue(key, out found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != name) continue;
                    ParameterInfo[] ps = m.GetParameters();
                    if (argType == null ? ps.Length == 0 : ps.Length == 1 && (ps[0].ParameterType.IsAssignableFrom(argType) || argType == typeof(object)))
                    { found = m; break; }
                    if (argType != null && ps.Length == 0 && found == null) found = m;
                }
                if (found != null && found.GetParameters().Length == (argType == null ? 0 : 1)) break;
            }
            s_MethodCache[key] = found;
            return found;
        }

        internal static bool Call(Component target, string method)
        {
            MethodInfo m = FindMethod(target.GetType(), method, null);
            if (m == null) return false;
            Invoke(target, m, null);
            return true;
        }

        static object Invoke(object target, MethodInfo m, object[] args)
        {
            try
            {
                return m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                LogException(e.InnerException ?? e);
            }
            return null;
        }

        internal static void LogException(Exception e)
        {
            ExceptionCount++;
            LastException = e.ToString();
            Write("Exception", e.ToString());
        }

        internal static void Write(string kind, string message)
        {
            try
            {
                LogWriter.WriteLine(kind == "Log" ? message : kind + ": " + message);
                LogWriter.Flush();
            }
            catch (ObjectDisposedException) { }
        }

        internal static void SendMessage(GameObject go, string method, object value, bool hasArg, SendMessageOptions options)
        {
            bool received = false;
            // Calls into every live MonoBehaviour without checking that the object is active;
            // Unity sends no messages to inactive objects.
            foreach (Component c in go.m_Components.ToArray())
            {
                if (!(c is MonoBehaviour) || c.m_Destroyed) continue;
                MethodInfo m = FindMethod(c.GetType(), method, hasArg ? (value == null ? typeof(object) : value.GetType()) : null);
                if (m == null) continue;
                received = true;
                Invoke(c, m, m.GetParameters().Length == 1 ? new object[] { value } : null);
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + method + " has no receiver!");
        }

        // ---------------------------------------------------------------- destruction

        internal static void MarkForDestroy(Object obj) { if (!s_DestroyQueue.Contains(obj)) s_DestroyQueue.Add(obj); }

        internal static void DelayDestroy(Object obj, float t)
        {
            s_DelayedDestroy.Add(new KeyValuePair<float, Object>(Time.time + t, obj));
        }

        internal static void DestroyNow(Object obj)
        {
            if (ReferenceEquals(obj, null) || obj.m_Destroyed) return;
            GameObject go = obj as GameObject;
            if (go != null)
            {
                foreach (Transform c in go.transform.m_Children.ToArray()) DestroyNow(c.gameObject);
                foreach (Component c in go.m_Components.ToArray()) if (!(c is Transform)) DestroyComponent(c);
                if (go.transform.m_Parent != null) go.transform.m_Parent.m_Children.Remove(go.transform);
                s_Roots.Remove(go);
                go.transform.m_Destroyed = true;
                go.m_Destroyed = true;
                return;
            }
            Component comp = obj as Component;
            if (comp != null)
            {
                if (comp is Transform) { DestroyNow(comp.gameObject); return; }
                DestroyComponent(comp);
                comp.gameObject.m_Components.Remove(comp);
                return;
            }
            obj.m_Destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null)
            {
                bool awoken = mb.m_Awoken;
                Deactivate(mb);
                StopAllCoroutines(mb);
                CancelInvoke(mb, null);
                s_StartQueue.Remove(mb);
                if (awoken) Call(mb, "OnDestroy");
            }
            c.m_Destroyed = true;
        }

        // ---------------------------------------------------------------- coroutines and timers

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine(owner, routine);
            if (routine == null) { c.done = true; return c; }
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                c.done = true;
                return c;
            }
            s_Coroutines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            c.waitFrame = -1; c.waitTime = -1f; c.waitFor = null; c.waitOp = null; c.endOfFrame = false;
            bool moved;
            try
            {
                moved = c.routine.MoveNext();
            }
            catch (Exception e)
            {
                LogException(e);
                moved = false;
            }
            if (!moved) { c.done = true; s_Coroutines.Remove(c); return; }
            object cur = c.routine.Current;
            if (cur is WaitForSeconds) c.waitTime = Time.time + ((WaitForSeconds)cur).m_Seconds;
            else if (cur is WaitForEndOfFrame) c.endOfFrame = true;
            else if (cur is Coroutine) c.waitFor = (Coroutine)cur;
            else if (cur is IEnumerator) c.waitFor = StartCoroutine(c.owner, (IEnumerator)cur);
            else if (cur is AsyncOperation) c.waitOp = (AsyncOperation)cur;
            else c.waitFrame = Time.frameCount + 1;
        }

        static bool Ready(Coroutine c, bool endOfFrame)
        {
            if (c.endOfFrame) return endOfFrame;
            if (endOfFrame) return false;
            if (c.waitFor != null) return c.waitFor.done;
            if (c.waitOp != null) return c.waitOp.isDone;
            if (c.waitTime >= 0f) return Time.time >= c.waitTime;
            return Time.frameCount >= c.waitFrame;
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine c in s_Coroutines.ToArray())
            {
                if (c.done || !s_Coroutines.Contains(c)) continue;
                if (c.owner.m_Destroyed || !c.owner.gameObject.activeInHierarchy) { c.done = true; s_Coroutines.Remove(c); continue; }
                if (Ready(c, endOfFrame)) Step(c);
            }
        }

        internal static void StopCoroutine(MonoBehaviour owner, Coroutine routine)
        {
            if (routine == null) return;
            routine.done = true;
            s_Coroutines.Remove(routine);
        }

        internal static void StopCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            foreach (Coroutine c in s_Coroutines.ToArray()) if (c.owner == owner && c.routine == routine) StopCoroutine(owner, c);
        }

        internal static void StopAllCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine c in s_Coroutines.ToArray()) if (ReferenceEquals(c.owner, owner)) { c.done = true; s_Coroutines.Remove(c); }
        }

        class InvokeTimer { public MonoBehaviour owner; public string method; public float time; public float repeat; }

        internal static void Invoke(MonoBehaviour owner, string method, float time, float repeat)
        {
            s_Invokes.Add(new InvokeTimer { owner = owner, method = method, time = Time.time + time, repeat = repeat });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            s_Invokes.RemoveAll(i => ReferenceEquals(i.owner, owner) && (method == null || i.method == method));
        }

        // ---------------------------------------------------------------- the frame

        /// <summary>Runs one frame of the game: loads, Start, Update, coroutines, LateUpdate, destroys.</summary>
        public static void Frame()
        {
            // The clock moves by FrameStep each frame, however long the frame really took; in
            // Unity, Time.deltaTime is the measured time of the frame.
            Time.Advance(FrameStep);
            Input.BeginFrame();

            foreach (AsyncOperation op in s_PendingLoads.ToArray())
            {
                s_PendingLoads.Remove(op);
                // Pending loads finish whole at the start of the next frame, with progress jumping
                // from 0 straight to 1, and allowSceneActivation is ignored; Unity holds a load
                // whose allowSceneActivation is false at progress 0.9.
                LoadScene(op.m_Scene);
                op.isDone = true;
                op.progress = 1f;
            }

            foreach (MonoBehaviour mb in s_StartQueue.ToArray())
            {
                if (mb.m_Destroyed) { s_StartQueue.Remove(mb); continue; }
                if (!mb.isActiveAndEnabled) continue;
                s_StartQueue.Remove(mb);
                mb.m_Started = true;
                Call(mb, "Start");
            }

            // Only Start, Update and LateUpdate run each frame; FixedUpdate, which Unity calls on
            // its physics steps, is never called here.
            foreach (MonoBehaviour mb in Behaviours()) if (mb.m_Started && mb.isActiveAndEnabled && !mb.m_Destroyed) Call(mb, "Update");

            RunCoroutines(false);

            foreach (InvokeTimer t in s_Invokes.ToArray())
            {
                if (t.time > Time.time) continue;
                if (t.repeat >= 0f) t.time += Math.Max(t.repeat, 0.0001f); else s_Invokes.Remove(t);
                if (!t.owner.m_Destroyed) Call(t.owner, t.method);
            }

            foreach (MonoBehaviour mb in Behaviours()) if (mb.m_Started && mb.isActiveAndEnabled && !mb.m_Destroyed) Call(mb, "LateUpdate");

            RunCoroutines(true);

            foreach (KeyValuePair<float, Object> d in s_DelayedDestroy.ToArray())
                if (d.Key <= Time.time) { s_DelayedDestroy.Remove(d); MarkForDestroy(d.Value); }
            foreach (Object o in s_DestroyQueue.ToArray()) DestroyNow(o);
            s_DestroyQueue.Clear();

            Input.EndFrame();
        }

        static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in AllSceneObjects())
                if (go.activeInHierarchy)
                    foreach (Component c in go.m_Components) { MonoBehaviour mb = c as MonoBehaviour; if (mb != null) list.Add(mb); }
            return list;
        }

        // ---------------------------------------------------------------- scenes

        internal static AsyncOperation LoadSceneAsync(string name)
        {
            AsyncOperation op = new AsyncOperation();
            op.m_Scene = name;
            s_PendingLoads.Add(op);
            return op;
        }

        /// <summary>Loads a scene now, as Unity does for the first scene of the player.</summary>
        public static void LoadScene(string name)
        {
            string file = Path.Combine(Path.Combine(ContentPath, "Scenes"), name + ".unity");
            if (string.IsNullOrEmpty(name) || !File.Exists(file))
            {
                Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            foreach (GameObject root in s_Roots.ToArray()) if (!root.m_DontDestroy) DestroyNow(root);
            Application.m_LoadedLevelName = name;
            Time.LevelLoaded();
            List<GameObject> built = Placeholder.Build(File.ReadAllLines(file), null, name);
            foreach (GameObject go in built) { go.m_IsAsset = false; }
            foreach (GameObject go in built) if (go.transform.parent == null) RegisterRoot(go);
            AwakeTree(built);
        }

        static void AwakeTree(List<GameObject> objects)
        {
            foreach (GameObject go in objects)
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go.m_Components.ToArray())
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if (mb != null) Activate(mb);
                }
            }
        }

        // ---------------------------------------------------------------- instantiate

        internal static Object Instantiate(Object original)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject go = original as GameObject;
            Component comp = original as Component;
            if (go == null && comp == null) return original.CloneAsset();
            GameObject src = go ?? comp.gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            List<GameObject> created = new List<GameObject>();
            GameObject clone = CloneTree(src, map, created);
            clone.name = src.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
            foreach (GameObject g in created) g.m_IsAsset = false;
            RegisterRoot(clone);
            AwakeTree(created);
            return go != null ? (Object)clone : map[comp];
        }

        static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map, List<GameObject> created)
        {
            GameObject dst = new GameObject(src.name, true);
            created.Add(dst);
            dst.m_ActiveSelf = src.m_ActiveSelf;
            dst.tag = src.tag;
            dst.layer = src.layer;
            map[src] = dst;
            map[src.transform] = dst.transform;
            dst.transform.localPosition = src.transform.localPosition;
            dst.transform.localRotation = src.transform.localRotation;
            dst.transform.localScale = src.transform.localScale;
            foreach (Component c in src.m_Components)
            {
                if (c is Transform || c.m_Destroyed) continue;
                Component n = CreateComponent(c.GetType());
                n.m_GameObject = dst;
                dst.m_Components.Add(n);
                map[c] = n;
            }
            foreach (Transform child in src.transform.m_Children)
            {
                GameObject cc = CloneTree(child.gameObject, map, created);
                cc.transform.m_Parent = dst.transform;
                dst.transform.m_Children.Add(cc.transform);
            }
            return dst;
        }

        static bool IsSerialized(FieldInfo f)
        {
            if (f.IsStatic || f.IsInitOnly || f.IsNotSerialized) return false;
            if (f.DeclaringType == typeof(Behaviour)) return true;
            if (f.DeclaringType.Assembly == typeof(Engine).Assembly && (f.DeclaringType == typeof(Object) || f.DeclaringType == typeof(Component) || f.DeclaringType == typeof(MonoBehaviour))) return false;
            return f.IsPublic || f.IsDefined(typeof(SerializeField), true);
        }

        internal static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != null && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!IsSerialized(f)) continue;
                    f.SetValue(to, Remap(f.GetValue(from), map));
                }
            }
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            Object o = value as Object;
            if (!ReferenceEquals(o, null))
            {
                Object mapped;
                return map.TryGetValue(o, out mapped) ? mapped : o;
            }
            Array arr = value as Array;
            if (arr != null)
            {
                Array copy = Array.CreateInstance(arr.GetType().GetElementType(), arr.Length);
                for (int i = 0; i < arr.Length; i++) copy.SetValue(Remap(arr.GetValue(i), map), i);
                return copy;
            }
            IList list = value as IList;
            if (list != null && value.GetType().IsGenericType)
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(Remap(item, map));
                return copy;
            }
            // Any other value is returned as it is, so an instance of a [Serializable] class held
            // in a field is shared by the original and the clone; Unity's Instantiate gives the
            // clone its own copy.
            return value;
        }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;
        internal bool done;
        internal int waitFrame = -1;
        internal float waitTime = -1f;
        internal Coroutine waitFor;
        internal AsyncOperation waitOp;
        internal bool endOfFrame;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; this.routine = routine; }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public class AsyncOperation : YieldInstruction
    {
        internal string m_Scene;
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
        public bool allowSceneActivation { get; set; }
        public int priority { get; set; }
    }
}
