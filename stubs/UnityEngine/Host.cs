// Stand-in for the Unity engine (not Unity itself): the host side. The program that plays Unity's
// part (the example, the tests) registers scenes and Resources prefabs here, loads a scene and runs
// frames: Start, FixedUpdate with physics, Update, Invoke, coroutines, animators, LateUpdate and the
// end-of-frame destroys, calling the scripts' own (often private) methods by reflection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal static int deferAwake;
        internal static int assetMode;

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly Dictionary<string, Func<Object>> resources = new Dictionary<string, Func<Object>>();
        static readonly Dictionary<string, Object> assetCache = new Dictionary<string, Object>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<int, string> sceneNames = new Dictionary<int, string>();
        static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<Type, Dictionary<string, MethodInfo>> methods = new Dictionary<Type, Dictionary<string, MethodInfo>>();
        static string pendingLoad;
        static double clock, fixedClock;

        // Seconds per frame that Frame() advances the clock by.
        public static float FrameTime = 1f / 60f;

        // Everything Debug.Log wrote, and the exceptions the scripts threw (logged, as Unity does).
        public static readonly List<string> Log = new List<string>();
        public static readonly List<Exception> Errors = new List<Exception>();

        // When false, Debug.Log lines are kept in Log but not echoed to standard output.
        public static bool Echo = true;

        class InvokeEntry
        {
            public MonoBehaviour target;
            public string method;
            public double due;
            public float rate;
        }

        // ---- registration and scenes ----

        public static void RegisterScene(string name, int buildIndex, Action build)
        {
            scenes[name] = build;
            sceneNames[buildIndex] = name;
        }

        public static void RegisterResource(string path, Func<Object> build)
        {
            resources[path] = build;
            assetCache.Remove(path);
        }

        // Loads a scene at once (Application.LoadLevel waits for the end of the frame).
        public static void LoadScene(string name)
        {
            pendingLoad = null;
            LoadNow(name);
        }

        public static void LoadScene(int buildIndex) { LoadScene(SceneName(buildIndex)); }

        internal static string SceneName(int buildIndex)
        {
            string name;
            if (!sceneNames.TryGetValue(buildIndex, out name)) throw new ArgumentException("Scene with build index " + buildIndex + " is not registered");
            return name;
        }

        internal static void RequestLoad(string name)
        {
            if (!scenes.ContainsKey(name)) throw new ArgumentException("Scene '" + name + "' is not registered");
            pendingLoad = name;
        }

        static void LoadNow(string name)
        {
            Action build;
            if (!scenes.TryGetValue(name, out build)) throw new ArgumentException("Scene '" + name + "' is not registered");
            foreach (GameObject go in objects.ToArray())
                if (!go.destroyed && go.transform.parent == null && !go.dontDestroyOnLoad) DestroyNow(go);
            destroyQueue.RemoveAll(e => Object.IsNull(e.Key));
            Application.loadedLevelName = name;
            Application.loadedLevel = sceneNames.First(p => p.Value == name).Key;
            int before = objects.Count;
            var existing = new HashSet<GameObject>(objects);
            deferAwake++;
            try { build(); }
            finally { deferAwake--; }
            // Every object of the scene is built and its fields set before any Awake runs.
            foreach (GameObject go in objects.Where(o => !existing.Contains(o)).ToArray())
                if (go.activeInHierarchy) AwakeObject(go);
        }

        // ---- Resources ----

        internal static Object LoadResource(string path)
        {
            Object asset;
            if (assetCache.TryGetValue(path, out asset) && !Object.IsNull(asset)) return asset;
            Func<Object> build;
            if (!resources.TryGetValue(path, out build)) return null;
            assetMode++;
            deferAwake++;
            try { asset = build(); }
            finally { assetMode--; deferAwake--; }
            assetCache[path] = asset;
            return asset;
        }

        internal static void UnloadUnusedAssets() { assetCache.Clear(); }

        // ---- the frame loop ----

        public static void Frame()
        {
            // What the host did between frames (a click) counts as done at the end of the last one.
            EndFrame();
            double dt = FrameTime * Time.timeScale;
            double target = clock + dt;
            Time.frameCount++;
            RunStarts();
            // Unlike Unity, no cap such as Time.maximumDeltaTime limits the fixed steps in one
            // frame, so their count depends only on FrameTime, timeScale and fixedDeltaTime.
            while (fixedClock + Time.fixedDeltaTime <= target + 1e-9)
            {
                fixedClock += Time.fixedDeltaTime;
                Time.time = (float)fixedClock;
                Time.deltaTime = Time.fixedDeltaTime;
                Broadcast("FixedUpdate");
                Physics.Step(Time.fixedDeltaTime);
                RunCoroutines("fixed");
                RunStarts();
            }
            clock = target;
            Time.time = (float)clock;
            Time.deltaTime = (float)dt;
            RunStarts();
            Broadcast("Update");
            RunInvokes();
            RunCoroutines("frame");
            // Each enabled animator drops all its triggers after every Update, whether they were
            // used or not, where in Unity a trigger stays set until a transition consumes it or
            // ResetTrigger clears it.
            foreach (Animator a in Components<Animator>()) if (a.enabled) a.ConsumeTriggers();
            Broadcast("LateUpdate");
            RunCoroutines("end");
            EndFrame();
        }

        static void EndFrame()
        {
            ProcessDestroys();
            if (pendingLoad != null)
            {
                string name = pendingLoad;
                pendingLoad = null;
                LoadNow(name);
            }
        }

        public static void RunFrames(int count)
        {
            for (int i = 0; i < count; i++) Frame();
        }

        public static void RunSeconds(float seconds)
        {
            double end = clock + seconds - 1e-6;
            while (clock < end) Frame();
        }

        // Runs frames until the condition holds; false if it still does not after maxSeconds.
        public static bool RunUntil(Func<bool> condition, float maxSeconds)
        {
            double end = clock + maxSeconds;
            while (!condition())
            {
                if (clock >= end) return false;
                Frame();
            }
            return true;
        }

        // ---- touches ----

        public static void SetTouch(Vector2 position, TouchPhase phase)
        {
            Input.current = new[] { new Touch { fingerId = 0, position = position, phase = phase } };
        }

        public static void ClearTouches() { Input.current = new Touch[0]; }

        // A finger put down at from, dragged to to, held there for the given seconds, then lifted.
        public static void Drag(Vector2 from, Vector2 to, float holdSeconds)
        {
            SetTouch(from, TouchPhase.Began);
            Frame();
            SetTouch(to, TouchPhase.Moved);
            Frame();
            SetTouch(to, TouchPhase.Stationary);
            RunSeconds(holdSeconds);
            SetTouch(to, TouchPhase.Ended);
            Frame();
            ClearTouches();
        }

        // Ends everything: all objects (those kept across loads too), timers, clock and logs.
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray())
                if (!go.destroyed && go.transform.parent == null) DestroyNow(go);
            objects.Clear();
            invokes.Clear();
            coroutines.Clear();
            destroyQueue.Clear();
            assetCache.Clear();
            pendingLoad = null;
            clock = fixedClock = 0;
            Time.time = 0f;
            Time.deltaTime = 0f;
            Time.timeScale = 1f;
            Time.frameCount = 0;
            Input.current = new Touch[0];
            Physics.Forget();
            Log.Clear();
            Errors.Clear();
            Application.loadedLevelName = null;
        }

        // ---- objects and lifecycle ----

        internal static void Register(GameObject go)
        {
            if (!go.isAsset) objects.Add(go);
        }

        internal static List<GameObject> SceneObjects() { return objects; }

        internal static IEnumerable<T> Components<T>()
        {
            foreach (GameObject go in objects.ToArray())
            {
                if (go.destroyed || !go.activeInHierarchy) continue;
                foreach (Component c in go.components.ToArray())
                    if (c is T t && !c.destroyed) yield return t;
            }
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            Dictionary<string, MethodInfo> byName;
            if (!methods.TryGetValue(type, out byName)) methods[type] = byName = new Dictionary<string, MethodInfo>();
            MethodInfo found;
            if (byName.TryGetValue(name, out found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name && m.GetParameters().Length <= 1)
                    .OrderByDescending(m => m.GetParameters().Length).FirstOrDefault();
                if (found != null) break;
            }
            byName[name] = found;
            return found;
        }

        internal static void Call(MonoBehaviour target, MethodInfo method, object[] args)
        {
            try
            {
                object[] a = method.GetParameters().Length == 0 ? null : args ?? new object[1];
                object result = method.Invoke(target, a);
                // Any method called this way that returns an IEnumerator runs as a coroutine,
                // Update and the other per-frame messages included, where Unity allows coroutines
                // only for some messages, such as Start.
                if (result is IEnumerator routine) StartCoroutine(target, routine);
            }
            catch (TargetInvocationException e) { Report(e.InnerException, target); }
        }

        internal static void SendLifecycle(MonoBehaviour target, string name)
        {
            MethodInfo m = FindMethod(target.GetType(), name);
            if (m != null) Call(target, m, null);
        }

        // Sends a message (OnTriggerEnter and the like) to the enabled scripts of an object.
        internal static void SendToScripts(GameObject go, string name, object arg)
        {
            if (go.destroyed || !go.activeInHierarchy) return;
            foreach (Component c in go.components.ToArray())
            {
                // Disabled scripts are skipped here, where Unity sends trigger and collision
                // messages to disabled scripts too.
                if (!(c is MonoBehaviour mb) || mb.destroyed || !mb.enabled || !mb.awakened) continue;
                MethodInfo m = FindMethod(mb.GetType(), name);
                if (m != null) Call(mb, m, new[] { arg });
            }
        }

        internal static void Report(Exception e, Object context)
        {
            Errors.Add(e);
            Debug.LogError(e.GetType().Name + ": " + e.Message + " (in " + context + ")\n" + e.StackTrace);
        }

        internal static void AwakeComponent(Component c)
        {
            if (c.awakened || c.destroyed) return;
            c.awakened = true;
            if (c is MonoBehaviour mb)
            {
                SendLifecycle(mb, "Awake");
                if (mb.enabled && !mb.destroyed) SendLifecycle(mb, "OnEnable");
            }
            else c.OnEngineAwake();
        }

        static void AwakeObject(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (c.destroyed || go.destroyed || !go.activeInHierarchy) continue;
                if (!c.awakened) AwakeComponent(c);
                else if (c is MonoBehaviour mb && mb.enabled) SendLifecycle(mb, "OnEnable");
            }
        }

        // Wakes an object that is now active, and its active children: Awake once, OnEnable again.
        internal static void AwakeTree(GameObject root)
        {
            if (!root.inScene || deferAwake > 0) return;
            foreach (GameObject go in root.Tree(false).ToList()) AwakeObject(go);
        }

        internal static void DeactivateTree(GameObject root)
        {
            foreach (GameObject go in root.Tree(true).ToList())
                foreach (Component c in go.components.ToArray())
                    if (c is MonoBehaviour mb && mb.awakened && mb.enabled)
                    {
                        // Only enabled scripts that have run Awake lose their coroutines here, so
                        // a disabled script's coroutines go on while its object is inactive, where
                        // Unity stops them when the object is deactivated.
                        StopCoroutines(mb);
                        SendLifecycle(mb, "OnDisable");
                    }
        }

        static void RunStarts()
        {
            foreach (MonoBehaviour mb in Components<MonoBehaviour>())
            {
                if (!mb.awakened || mb.started || !mb.enabled || mb.destroyed || !mb.gameObject.activeInHierarchy) continue;
                mb.started = true;
                SendLifecycle(mb, "Start");
            }
        }

        static void Broadcast(string name)
        {
            foreach (MonoBehaviour mb in Components<MonoBehaviour>())
                if (mb.started && mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) SendLifecycle(mb, name);
        }

        // ---- Invoke ----

        internal static void AddInvoke(MonoBehaviour target, string method, float delay, float rate)
        {
            // Counted from now, as Time.time reads: inside a fixed step that is the step's time.
            invokes.Add(new InvokeEntry { target = target, method = method, due = Math.Max(clock, fixedClock) + delay, rate = rate });
        }

        internal static void CancelInvokes(MonoBehaviour target, string method)
        {
            invokes.RemoveAll(e => e.target == target && (method == null || e.method == method));
        }

        internal static bool IsInvoking(MonoBehaviour target, string method)
        {
            return invokes.Any(e => e.target == target && e.method == method);
        }

        static void RunInvokes()
        {
            foreach (InvokeEntry e in invokes.Where(i => i.due <= clock + 1e-6).OrderBy(i => i.due).ToArray())
            {
                if (!invokes.Contains(e)) continue;
                if (e.target.destroyed) { invokes.Remove(e); continue; }
                if (e.rate > 0f) e.due += e.rate;
                else invokes.Remove(e);
                MethodInfo m = FindMethod(e.target.GetType(), e.method);
                if (m == null) Debug.LogError("Trying to Invoke method: " + e.target.GetType().Name + "." + e.method + " couldn't be called.");
                else Call(e.target, m, null);
            }
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine(owner, routine);
            coroutines.Add(co);
            co.Step();
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine co in coroutines) if (co.owner == owner) co.done = true;
        }

        static void RunCoroutines(string phase)
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.owner.destroyed) co.done = true;
                if (co.ReadyFor(phase)) co.Step();
            }
            coroutines.RemoveAll(c => c.done);
        }

        // ---- Destroy ----

        internal static void ScheduleDestroy(Object obj, float due)
        {
            destroyQueue.Add(new KeyValuePair<Object, float>(obj, due));
        }

        static void ProcessDestroys()
        {
            while (true)
            {
                var due = destroyQueue.Where(e => e.Value <= Time.time + 1e-6f).ToList();
                if (due.Count == 0) return;
                foreach (var e in due) destroyQueue.Remove(e);
                foreach (var e in due) if (!Object.IsNull(e.Key)) DestroyNow(e.Key);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj is GameObject go)
            {
                for (int i = go.transform.childCount - 1; i >= 0; i--) DestroyNow(go.transform.GetChild(i).gameObject);
                bool active = go.activeInHierarchy;
                foreach (Component c in go.components.ToArray()) EndComponent(c, active);
                if (go.transform.parent != null) go.transform.parent.DetachChild(go.transform);
                go.destroyed = true;
                objects.Remove(go);
            }
            else if (obj is Transform) Debug.LogError("Can't destroy Transform component.");
            else if (obj is Component comp)
            {
                EndComponent(comp, comp.gameObject.activeInHierarchy);
                comp.gameObject.components.Remove(comp);
            }
            else obj.destroyed = true;
        }

        static void EndComponent(Component c, bool active)
        {
            if (c.destroyed) return;
            if (c is MonoBehaviour mb && mb.awakened)
            {
                if (active && mb.enabled) SendLifecycle(mb, "OnDisable");
                SendLifecycle(mb, "OnDestroy");
                CancelInvokes(mb, null);
                StopCoroutines(mb);
            }
            c.destroyed = true;
        }
    }
}
