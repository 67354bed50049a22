// Stand-in for the Unity player loop (not a Unity API): keeps the scene's objects, calls the scripts' messages
// by name (Awake, OnEnable, Start, Update, LateUpdate, FixedUpdate, OnGUI, OnTrigger*, OnDisable, OnDestroy),
// runs coroutines, Invoke, the per-frame hooks of the other stand-ins, trigger overlaps, Destroy and scene loads.
// One frame is a fixed step of 1/60 s. The host drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 1f / 60f;

        static readonly List<GameObject> s_GameObjects = new List<GameObject>();
        static readonly List<Component> s_Components = new List<Component>();
        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
        static readonly List<KeyValuePair<Object, float>> s_DestroyQueue = new List<KeyValuePair<Object, float>>();
        static readonly HashSet<long> s_Overlaps = new HashSet<long>();
        static readonly Dictionary<int, Action> s_SceneBuilders = new Dictionary<int, Action>();
        static readonly Dictionary<string, MethodInfo> s_MethodCache = new Dictionary<string, MethodInfo>();
        static readonly List<Action> s_FrameHooks = new List<Action>();
        static List<Component> s_Pending;
        static int s_PendingScene = -1;
        static AsyncOperation s_PendingOp;
        static int s_PendingOpFrames;

        /// <summary>Every exception a script threw inside a message, coroutine or Invoke.</summary>
        public static readonly List<Exception> Exceptions = new List<Exception>();
        public static bool QuitRequested { get; internal set; }
        public static int LoadedScene { get; private set; } = -1;

        class InvokeEntry
        {
            public MonoBehaviour owner;
            public string method;
            public float at;
            public float repeat;
        }

        public static void RegisterScene(int buildIndex, Action builder) { s_SceneBuilders[buildIndex] = builder; }

        /// <summary>Destroys every object (kept ones too) and resets time, for a fresh start in the same process.</summary>
        public static void Reset()
        {
            foreach (GameObject go in new List<GameObject>(s_GameObjects))
            {
                if (go.transform.m_Parent == null) DestroyNow(go);
            }
            s_GameObjects.Clear();
            s_Components.Clear();
            s_Coroutines.Clear();
            s_Invokes.Clear();
            s_DestroyQueue.Clear();
            s_Overlaps.Clear();
            s_PendingScene = -1;
            s_PendingOp = null;
            Exceptions.Clear();
            QuitRequested = false;
            LoadedScene = -1;
            Time.Reset();
            Input.Clear();
            AudioSource.Played.Clear();
            Debug.Lines.Clear();
            GUI.Drawn.Clear();
            Audio.AudioMixerSnapshot.Reset();
            foreach (Action reset in s_ResetHooks) reset();
        }

        static readonly List<Action> s_ResetHooks = new List<Action>();
        internal static void AddFrameHook(Action hook, Action reset)
        {
            s_FrameHooks.Add(hook);
            if (reset != null) s_ResetHooks.Add(reset);
        }

        /// <summary>Loads a scene at once: what is not kept is destroyed, then the scene's builder runs.</summary>
        public static void LoadScene(int buildIndex)
        {
            foreach (GameObject go in new List<GameObject>(s_GameObjects))
            {
                if (!go.m_Destroyed && go.transform.m_Parent == null && !go.m_DontDestroyOnLoad) DestroyNow(go);
            }
            LoadedScene = buildIndex;
            Action builder;
            if (!s_SceneBuilders.TryGetValue(buildIndex, out builder))
            {
                Debug.LogError("Scene with build index " + buildIndex + " couldn't be loaded");
                return;
            }
            s_Pending = new List<Component>();
            try
            {
                builder();
            }
            finally
            {
                List<Component> pending = s_Pending;
                s_Pending = null;
                foreach (Component c in pending) Awaken(c);
            }
        }

        internal static void RequestLoad(int buildIndex) { s_PendingScene = buildIndex; }

        internal static AsyncOperation RequestLoadAsync(int buildIndex)
        {
            s_PendingOp = new AsyncOperation();
            s_PendingOpFrames = 0;
            s_PendingScene = buildIndex;
            return s_PendingOp;
        }

        /// <summary>Runs one frame of 1/60 s.</summary>
        public static void Frame()
        {
            if (s_PendingScene >= 0)
            {
                if (s_PendingOp == null)
                {
                    int scene = s_PendingScene;
                    s_PendingScene = -1;
                    LoadScene(scene);
                }
                else if (++s_PendingOpFrames >= 2)
                {
                    int scene = s_PendingScene;
                    AsyncOperation op = s_PendingOp;
                    s_PendingScene = -1;
                    s_PendingOp = null;
                    LoadScene(scene);
                    op.m_Progress = 1f;
                    op.m_IsDone = true;
                }
                else
                {
                    s_PendingOp.m_Progress = 0.9f;
                }
            }

            Time.Step();
            Input.NextFrame();

            List<MonoBehaviour> scripts = LiveScripts();
            foreach (MonoBehaviour mb in scripts)
            {
                if (!mb.m_Started && mb.m_Awoken && Runs(mb))
                {
                    mb.m_Started = true;
                    Send(mb, "Start");
                }
            }
            // FixedUpdate runs once per frame, and not at all when timeScale is 0; Unity calls it
            // as many times as its fixed timestep fits the elapsed time, zero or more.
            if (Time.timeScale > 0f) SendAll(scripts, "FixedUpdate");
            SendAll(scripts, "Update");
            RunCoroutines();
            RunInvokes();
            foreach (Action hook in s_FrameHooks.ToArray()) hook();
            SendAll(scripts, "LateUpdate");
            // Trigger checks come after LateUpdate here, whereas Unity's physics step, with its
            // trigger messages, comes before Update.
            RunTriggers();
            // OnGUI is sent once per frame; Unity sends it at least twice, for its layout and
            // repaint events.
            SendAll(LiveScripts(), "OnGUI");
            RunDestroys();
        }

        static bool Runs(MonoBehaviour mb)
        {
            return !mb.m_Destroyed && mb.enabled && mb.gameObject.activeInHierarchy;
        }

        static List<MonoBehaviour> LiveScripts()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (Component c in s_Components)
            {
                if (c is MonoBehaviour mb && !c.m_Destroyed) list.Add(mb);
            }
            return list;
        }

        static void SendAll(List<MonoBehaviour> scripts, string message)
        {
            foreach (MonoBehaviour mb in scripts)
            {
                if (mb.m_Started && Runs(mb)) Send(mb, message);
            }
        }

        internal static IEnumerable<GameObject> GameObjects()
        {
            foreach (GameObject go in s_GameObjects.ToArray())
            {
                if (!go.m_Destroyed) yield return go;
            }
        }

        internal static void Register(GameObject go) { s_GameObjects.Add(go); }
        internal static void RegisterComponent(Component c) { s_Components.Add(c); }

        /// <summary>Turns a built object into an asset (a prefab): outside the scene, never updated, found only by reference.</summary>
        public static GameObject MakePrefab(GameObject go)
        {
            bool was = go.activeInHierarchy;
            go.m_IsAsset = true;
            if (was) ActiveChanged(go, false);
            return go;
        }

        // ---- messages -------------------------------------------------------------------------

        internal static MethodInfo FindMethod(Type type, string name, int paramCount)
        {
            string key = type.FullName + "." + name + "/" + paramCount;
            MethodInfo found;
            if (s_MethodCache.TryGetValue(key, out found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == name && m.GetParameters().Length == paramCount) { found = m; break; }
                }
                if (found != null) break;
            }
            s_MethodCache[key] = found;
            return found;
        }

        /// <summary>Calls a method by name on a script, as Unity does for its messages; an exception is logged, not thrown.</summary>
        public static object Send(Component c, string message, params object[] args)
        {
            MethodInfo m = FindMethod(c.GetType(), message, args.Length);
            if (m == null) return null;
            object result = null;
            try
            {
                result = m.Invoke(c, args.Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                LogException(e.InnerException ?? e);
                return null;
            }
            if (result is IEnumerator routine && c is MonoBehaviour mb && m.ReturnType == typeof(IEnumerator))
            {
                StartCoroutine(mb, routine, null);
            }
            return result;
        }

        public static void LogException(Exception e)
        {
            Exceptions.Add(e);
            Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
        }

        /// <summary>Sends a message to every live script on an active object (e.g. OnApplicationPause).</summary>
        public static void SendToAll(string message, params object[] args)
        {
            foreach (MonoBehaviour mb in LiveScripts())
            {
                if (mb.m_Awoken && mb.gameObject.activeInHierarchy) Send(mb, message, args);
            }
        }

        static void SendToScripts(GameObject go, string message, object arg)
        {
            foreach (Component c in go.m_Components.ToArray())
            {
                if (c is MonoBehaviour && !c.m_Destroyed) Send(c, message, arg);
            }
        }

        // ---- Awake / OnEnable / OnDisable -----------------------------------------------------

        internal static void Awaken(Component c)
        {
            if (s_Pending != null)
            {
                s_Pending.Add(c);
                return;
            }
            if (c.m_Awoken || c.m_Destroyed || !c.gameObject.activeInHierarchy) return;
            c.m_Awoken = true;
            if (c is MonoBehaviour mb)
            {
                Send(mb, "Awake");
                if (mb.enabled && !mb.m_Destroyed && mb.gameObject.activeInHierarchy) Send(mb, "OnEnable");
            }
        }

        internal static void ActiveChanged(GameObject go, bool nowActive)
        {
            if (s_Pending != null) return;
            if (nowActive)
            {
                if (!go.activeInHierarchy) return;
                foreach (Component c in go.m_Components.ToArray())
                {
                    if (!c.m_Awoken) Awaken(c);
                    else if (c is MonoBehaviour mb && mb.enabled && go.activeInHierarchy) Send(mb, "OnEnable");
                }
                foreach (Transform child in go.transform.m_Children.ToArray())
                {
                    if (child.gameObject.m_ActiveSelf) ActiveChanged(child.gameObject, true);
                }
            }
            else
            {
                foreach (Component c in go.m_Components.ToArray())
                {
                    if (c is MonoBehaviour mb && mb.m_Awoken)
                    {
                        StopCoroutines(mb, null);
                        if (mb.enabled) Send(mb, "OnDisable");
                    }
                }
                foreach (Transform child in go.transform.m_Children.ToArray())
                {
                    if (child.gameObject.m_ActiveSelf) ActiveChanged(child.gameObject, false);
                }
            }
        }

        internal static void EnabledChanged(Behaviour b, bool enabled)
        {
            if (s_Pending != null || !(b is MonoBehaviour) || !b.m_Awoken || !b.gameObject.activeInHierarchy) return;
            Send(b, enabled ? "OnEnable" : "OnDisable");
        }

        // ---- coroutines and Invoke ------------------------------------------------------------

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null) return null;
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine { m_Owner = owner, m_MethodName = methodName };
            co.m_Stack.Push(routine);
            s_Coroutines.Add(co);
            Advance(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner, string methodName)
        {
            foreach (Coroutine co in s_Coroutines)
            {
                if (co.m_Owner == (object)owner && (methodName == null || co.m_MethodName == methodName)) co.m_Stopped = true;
            }
        }

        static void Advance(Coroutine co)
        {
            while (!co.m_Stopped)
            {
                if (co.m_Stack.Count == 0)
                {
                    co.m_Done = true;
                    return;
                }
                IEnumerator top = co.m_Stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    LogException(e);
                    co.m_Done = true;
                    return;
                }
                if (!more)
                {
                    co.m_Stack.Pop();
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested && !(y is CustomYieldInstruction))
                {
                    co.m_Stack.Push(nested);
                    continue;
                }
                co.m_Waiting = y;
                if (y is WaitForSeconds w) co.m_ResumeAt = Time.time + w.m_Seconds;
                return;
            }
        }

        static bool Ready(Coroutine co)
        {
            object y = co.m_Waiting;
            if (y == null) return true;
            if (y is WaitForSeconds) return Time.time >= co.m_ResumeAt - 1e-5f;
            if (y is Coroutine inner) return inner.m_Done || inner.m_Stopped;
            if (y is CustomYieldInstruction custom) return !custom.keepWaiting;
            if (y is AsyncOperation op) return op.isDone;
            return true;
        }

        static void RunCoroutines()
        {
            foreach (Coroutine co in s_Coroutines.ToArray())
            {
                if (co.m_Stopped || co.m_Done || co.m_Owner.m_Destroyed) continue;
                if (Ready(co)) Advance(co);
            }
            s_Coroutines.RemoveAll(co => co.m_Stopped || co.m_Done || co.m_Owner.m_Destroyed);
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
        {
            s_Invokes.Add(new InvokeEntry { owner = owner, method = method, at = Time.time + time, repeat = repeat });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            s_Invokes.RemoveAll(e => e.owner == (object)owner && (method == null || e.method == method));
        }

        static void RunInvokes()
        {
            foreach (InvokeEntry e in s_Invokes.ToArray())
            {
                if (e.owner.m_Destroyed) { s_Invokes.Remove(e); continue; }
                if (!s_Invokes.Contains(e) || Time.time < e.at - 1e-5f) continue;
                if (e.repeat > 0f) e.at += e.repeat;
                else s_Invokes.Remove(e);
                if (FindMethod(e.owner.GetType(), e.method, 0) == null)
                {
                    Debug.LogError("Trying to Invoke method: " + e.owner.GetType().Name + "." + e.method + " couldn't be called.");
                    continue;
                }
                Send(e.owner, e.method);
            }
        }

        // ---- triggers -------------------------------------------------------------------------

        static void RunTriggers()
        {
            List<Collider> colliders = new List<Collider>();
            foreach (Component c in s_Components)
            {
                if (c is Collider col && !c.m_Destroyed && col.enabled && c.gameObject.activeInHierarchy && Started(c.gameObject)) colliders.Add(col);
            }
            Dictionary<long, KeyValuePair<Collider, Collider>> now = new Dictionary<long, KeyValuePair<Collider, Collider>>();
            Vector3[] centers = new Vector3[colliders.Count];
            Vector3[] halves = new Vector3[colliders.Count];
            for (int i = 0; i < colliders.Count; i++) colliders[i].Bounds(out centers[i], out halves[i]);
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    // Only isTrigger is checked; Unity also needs a Rigidbody on one of the two
                    // colliders before it sends trigger messages.
                    if (!colliders[i].isTrigger && !colliders[j].isTrigger) continue;
                    if (colliders[i].gameObject == colliders[j].gameObject) continue;
                    Vector3 d = centers[i] - centers[j];
                    // Overlap is tested as two axis-aligned boxes from Bounds, whatever the
                    // collider's shape, where Unity tests the real shapes.
                    if (Math.Abs(d.x) < halves[i].x + halves[j].x && Math.Abs(d.y) < halves[i].y + halves[j].y && Math.Abs(d.z) < halves[i].z + halves[j].z)
                    {
                        Collider a = colliders[i], b = colliders[j];
                        if (a.m_Id > b.m_Id) { Collider t = a; a = b; b = t; }
                        now[((long)a.m_Id << 32) | (uint)b.m_Id] = new KeyValuePair<Collider, Collider>(a, b);
                    }
                }
            }
            foreach (long key in new List<long>(s_Overlaps))
            {
                if (now.ContainsKey(key)) continue;
                s_Overlaps.Remove(key);
                Collider a = FindCollider((int)(key >> 32)), b = FindCollider((int)(key & 0xffffffff));
                if (a != null && b != null && a.enabled && b.enabled && a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy)
                {
                    SendToScripts(a.gameObject, "OnTriggerExit", b);
                    SendToScripts(b.gameObject, "OnTriggerExit", a);
                }
            }
            // No OnTriggerStay is sent for pairs that keep overlapping; Unity sends it each
            // physics step.
            foreach (KeyValuePair<long, KeyValuePair<Collider, Collider>> pair in now)
            {
                if (!s_Overlaps.Add(pair.Key)) continue;
                Collider a = pair.Value.Key, b = pair.Value.Value;
                SendToScripts(a.gameObject, "OnTriggerEnter", b);
                if (!b.m_Destroyed) SendToScripts(b.gameObject, "OnTriggerEnter", a);
            }
        }

        /// <summary>As in Unity, an object made this frame gets its Start before its first physics step.</summary>
        static bool Started(GameObject go)
        {
            foreach (Component c in go.m_Components)
            {
                if (c is MonoBehaviour mb && mb.enabled && !mb.m_Started) return false;
            }
            return true;
        }

        static Collider FindCollider(int id)
        {
            foreach (Component c in s_Components)
            {
                if (c.m_Id == id && c is Collider col && !c.m_Destroyed) return col;
            }
            return null;
        }

        // ---- Instantiate and Destroy ----------------------------------------------------------

        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject sourceRoot = original as GameObject ?? (original as Component)?.gameObject;
            // Only game objects and components can be cloned here; Unity's Instantiate also copies
            // other objects such as ScriptableObjects.
            if (sourceRoot == null) throw new ArgumentException("Only objects and their components are instantiated here.");

            Dictionary<Object, Object> map = new Dictionary<Object, Object>(new RefEq());
            List<KeyValuePair<Component, Component>> created = new List<KeyValuePair<Component, Component>>();
            List<Component> outer = s_Pending;
            s_Pending = new List<Component>();
            GameObject copy;
            try
            {
                copy = CopyTree(sourceRoot, null, map, created);
                copy.name = sourceRoot.name + "(Clone)";
                foreach (KeyValuePair<Component, Component> pair in created) CopyFields(pair.Value, pair.Key, map);
                if (position.HasValue) copy.transform.position = position.Value;
                if (rotation.HasValue) copy.transform.rotation = rotation.Value;
            }
            finally
            {
                List<Component> pending = s_Pending;
                s_Pending = outer;
                foreach (Component c in pending) Awaken(c);
            }
            return original is GameObject ? (Object)copy : map[original];
        }

        class RefEq : IEqualityComparer<Object>
        {
            public bool Equals(Object a, Object b) { return ReferenceEquals(a, b); }
            public int GetHashCode(Object o) { return o.m_Id; }
        }

        static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> created)
        {
            bool rect = src.transform is RectTransform;
            GameObject go = rect ? new GameObject(src.name, typeof(RectTransform)) : new GameObject(src.name);
            go.tag = src.tag;
            go.layer = src.layer;
            go.m_ActiveSelf = src.m_ActiveSelf;
            map[src] = go;
            map[src.transform] = go.transform;
            if (parent != null)
            {
                go.transform.m_Parent = parent;
                parent.m_Children.Add(go.transform);
            }
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localRotation = src.transform.localRotation;
            go.transform.localScale = src.transform.localScale;
            if (rect) ((RectTransform)go.transform).sizeDelta = ((RectTransform)src.transform).sizeDelta;
            foreach (Component c in src.m_Components)
            {
                if (c is Transform || c.m_Destroyed) continue;
                Component nc = (Component)Activator.CreateInstance(c.GetType(), true);
                nc.m_GameObject = go;
                go.m_Components.Add(nc);
                RegisterComponent(nc);
                map[c] = nc;
                created.Add(new KeyValuePair<Component, Component>(c, nc));
                Awaken(nc);
            }
            foreach (Transform child in src.transform.m_Children) CopyTree(child.gameObject, go.transform, map, created);
            return go;
        }

        static readonly Assembly s_StubAssembly = typeof(Engine).Assembly;

        static void CopyFields(Component dst, Component src, Dictionary<Object, Object> map)
        {
            for (Type t = src.GetType(); t != null && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
            {
                bool stub = t.Assembly == s_StubAssembly;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsNotSerialized) continue;
                    bool serialized = stub || f.IsPublic || f.IsDefined(typeof(SerializeField), false);
                    if (!serialized) continue;
                    object v = f.GetValue(src);
                    object copied;
                    if (TryRemap(v, map, !stub, out copied)) f.SetValue(dst, copied);
                }
            }
        }

        static bool TryRemap(object v, Dictionary<Object, Object> map, bool shareOther, out object result)
        {
            result = v;
            if (v == null || v is string || v.GetType().IsValueType) return true;
            if (v is Object o)
            {
                Object mapped;
                if (map.TryGetValue(o, out mapped)) result = mapped;
                return true;
            }
            if (v is Array arr)
            {
                Array na = (Array)arr.Clone();
                for (int i = 0; i < na.Length; i++)
                {
                    object e;
                    if (TryRemap(na.GetValue(i), map, true, out e)) na.SetValue(e, i);
                }
                result = na;
                return true;
            }
            if (v is IList list && v.GetType().IsGenericType)
            {
                IList nl = (IList)Activator.CreateInstance(v.GetType());
                foreach (object item in list)
                {
                    object e;
                    TryRemap(item, map, true, out e);
                    nl.Add(e);
                }
                result = nl;
                return true;
            }
            // In a script, a field holding some other class instance is shared with the copy;
            // Unity's Instantiate gives a serializable class its own copy.
            return shareOther;
        }

        internal static void ScheduleDestroy(Object obj, float t)
        {
            if (ReferenceEquals(obj, null)) return;
            s_DestroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }

        static void RunDestroys()
        {
            foreach (KeyValuePair<Object, float> kv in s_DestroyQueue.ToArray())
            {
                if (Time.time < kv.Value - 1e-5f) continue;
                s_DestroyQueue.Remove(kv);
                DestroyNow(kv.Key);
            }
        }

        static void DestroyNow(Object obj)
        {
            if (obj.m_Destroyed) return;
            if (obj is GameObject go)
            {
                bool active = go.activeInHierarchy;
                foreach (Transform child in go.transform.m_Children.ToArray()) DestroyNow(child.gameObject);
                foreach (Component c in go.m_Components.ToArray())
                {
                    if (c is MonoBehaviour mb && mb.m_Awoken)
                    {
                        if (active && mb.enabled) Send(mb, "OnDisable");
                        Send(mb, "OnDestroy");
                    }
                    c.m_Destroyed = true;
                    s_Components.Remove(c);
                }
                go.m_Destroyed = true;
                Transform p = go.transform.m_Parent;
                if (p != null) p.m_Children.Remove(go.transform);
                s_GameObjects.Remove(go);
            }
            else if (obj is Component comp)
            {
                if (comp is Transform)
                {
                    DestroyNow(comp.gameObject);
                    return;
                }
                if (comp is MonoBehaviour mb && mb.m_Awoken)
                {
                    if (mb.enabled && mb.gameObject.activeInHierarchy) Send(mb, "OnDisable");
                    Send(mb, "OnDestroy");
                }
                comp.m_Destroyed = true;
                comp.gameObject.m_Components.Remove(comp);
                s_Components.Remove(comp);
            }
            else
            {
                obj.m_Destroyed = true;
            }
        }
    }
}
