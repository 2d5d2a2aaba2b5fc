// Stand-in for the Unity engine: the frame loop, scenes, object lifetime and cloning (Runtime), Time, Application, Debug.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    /// <summary>Host side of the engine: scenes, the frame loop and object lifetime, used by the Player and tests.</summary>
    public static class Runtime
    {
        static readonly List<GameObject> objects = new List<GameObject>();               // creation order, prefabs included
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static readonly List<Object> pendingDestroy = new List<Object>();
        static readonly List<KeyValuePair<Object, double>> delayedDestroy = new List<KeyValuePair<Object, double>>();
        static string pendingLoad;
        static bool building;
        internal static int frame;

        public static bool QuitRequested { get; internal set; }
        public static string CurrentScene { get; private set; }
        public static event Action BeforeUpdate;
        public static bool InternetReachable = true;
        public static TextWriter LogWriter;

        // ---- scenes ----

        public static void RegisterScene(string name, Action build) { scenes.Add((name, build)); }

        internal static int SceneIndex(string name) { return scenes.FindIndex(s => s.name == name); }
        internal static string SceneName(int index) { return index >= 0 && index < scenes.Count ? scenes[index].name : null; }
        internal static bool IsLoadQueued { get { return pendingLoad != null; } }
        internal static void QueueLoad(string name) { pendingLoad = name; }

        /// <summary>Loads at once: destroys all but DontDestroyOnLoad objects, builds, then Awake/OnEnable.</summary>
        public static void LoadScene(string name)
        {
            int index = SceneIndex(name);
            if (index < 0) throw new ArgumentException("Scene '" + name + "' is not registered");
            foreach (GameObject g in objects.ToArray())
            {
                // A kept object under a root that goes is moved out first.
                if (!g.destroyed && g.keepOnLoad && g.transform.parentT != null && !Kept(g.transform.parentT.go))
                    g.transform.SetParent(null, true);
            }
            foreach (GameObject g in objects.ToArray())
                if (!g.destroyed && !g.isPrefab && g.transform.parentT == null && !g.keepOnLoad) DestroyNow(g);
            CurrentScene = name;
            building = true;
            try { scenes[index].build(); }
            finally { building = false; }
            foreach (GameObject g in objects.ToArray())
            {
                if (!g.deferred) continue;
                g.deferred = false;
                foreach (Component c in g.components.ToArray())
                    if (c is MonoBehaviour mb) Refresh(mb);
            }
        }

        static bool Kept(GameObject g)
        {
            for (Transform t = g.transform; t != null; t = t.parentT) if (t.go.keepOnLoad) return true;
            return false;
        }

        /// <summary>go and its children become an asset: no messages, no physics, not found, not drawn.</summary>
        public static void MarkPrefab(GameObject go)
        {
            foreach (GameObject g in go.Subtree()) g.isPrefab = true;
        }

        /// <summary>Live scene objects (not prefabs, not destroyed), creation order.</summary>
        public static IEnumerable<GameObject> AllObjects()
        {
            var list = new List<GameObject>();
            foreach (GameObject g in objects) if (!g.destroyed && !g.isPrefab) list.Add(g);
            return list;
        }

        internal static void Register(GameObject g)
        {
            if (building) g.deferred = true;
            objects.Add(g);
        }

        // ---- frame loop ----

        public static void Run(float seconds)
        {
            // Every frame is a fixed thirtieth of a second, so Run(1) steps 30 frames. In Unity
            // the frame rate and deltaTime follow real time.
            int n = (int)Math.Round(seconds * 30.0);
            for (int i = 0; i < n; i++) Step();
        }

        /// <summary>One frame: input, BeforeUpdate, Start (and on the first frame OnApplicationFocus), FixedUpdate, triggers, Update, coroutines, LateUpdate, OnGUI, end-of-frame destroys and loads, then time advances.</summary>
        public static void Step()
        {
            frame++;
            Input.BeginFrame();
            if (BeforeUpdate != null)
            {
                try { BeforeUpdate(); }
                catch (Exception e) { Report("Exception in Runtime.BeforeUpdate handler: " + e); }
            }
            foreach (MonoBehaviour b in Scripts())
                if (Live(b) && !b.started) { b.started = true; Messages.Send(b, "Start"); }
            // The app has the focus from its first frame on.
            if (frame == 1) Broadcast("OnApplicationFocus", true);
            // FixedUpdate runs at most once per frame, and only while timeScale is above zero.
            // Unity instead runs as many fixed steps as fit the elapsed time, which can be none or
            // several in one frame.
            if (Time.timeScale > 0f) SendToAll("FixedUpdate");
            Physics.UpdateTriggers();
            SendToAll("Update");
            Coroutines.ResumeAll();
            SendToAll("LateUpdate");
            GUI.BeginFrame();
            foreach (MonoBehaviour b in Scripts())
            {
                if (!Live(b)) continue;
                EnsureStarted(b);
                if (!Live(b)) continue;
                GUI.BeginCall();
                Messages.Send(b, "OnGUI");
            }
            EndOfFrame();
            Time.Advance();
        }

        static void SendToAll(string message)
        {
            foreach (MonoBehaviour b in Scripts())
            {
                if (!Live(b)) continue;
                EnsureStarted(b);
                if (Live(b)) Messages.Send(b, message);
            }
        }

        static void EnsureStarted(MonoBehaviour b)
        {
            if (b.started) return;
            b.started = true;
            Messages.Send(b, "Start");
        }

        // Awake done, enabled, active in the hierarchy, a live scene object.
        internal static bool Live(MonoBehaviour b)
        {
            GameObject g = b.go;
            return !b.destroyed && b.awoken && b.mEnabled && g != null && !g.destroyed && !g.isPrefab && !g.deferred && g.activeInHierarchy;
        }

        // Snapshot of the scripts on live scene objects.
        internal static List<MonoBehaviour> Scripts()
        {
            var list = new List<MonoBehaviour>();
            foreach (GameObject g in objects)
            {
                if (g.destroyed || g.isPrefab || g.deferred) continue;
                foreach (Component c in g.components) if (c is MonoBehaviour mb && !mb.destroyed) list.Add(mb);
            }
            return list;
        }

        static void EndOfFrame()
        {
            Object[] now = pendingDestroy.ToArray();
            pendingDestroy.Clear();
            foreach (Object o in now) DestroyNow(o);
            float dt = Time.deltaTime;
            var due = new List<Object>();
            for (int i = 0; i < delayedDestroy.Count; i++)
            {
                double left = delayedDestroy[i].Value - dt;
                if (left <= 1e-6 || Object.IsDead(delayedDestroy[i].Key)) { due.Add(delayedDestroy[i].Key); delayedDestroy.RemoveAt(i--); }
                else delayedDestroy[i] = new KeyValuePair<Object, double>(delayedDestroy[i].Key, left);
            }
            foreach (Object o in due) DestroyNow(o);
            if (pendingLoad != null)
            {
                string name = pendingLoad;
                pendingLoad = null;
                LoadScene(name);
            }
        }

        /// <summary>Destroys every object at once and puts the engine state back to the start (scenes stay registered).</summary>
        public static void Reset()
        {
            foreach (GameObject g in objects.ToArray())
                if (!g.destroyed && g.transform.parentT == null) DestroyNow(g);
            objects.Clear();
            pendingDestroy.Clear();
            delayedDestroy.Clear();
            pendingLoad = null;
            building = false;
            frame = 0;
            CurrentScene = null;
            QuitRequested = false;
            Coroutines.Clear();
            Physics.ResetState();
            PlayerPrefs.ResetState();
            Time.ResetState();
            Input.ResetState();
            GUI.ResetState();
            AudioListener.ResetState();
            Random.ResetSeed();
        }

        // ---- messages and activation ----

        /// <summary>Sends Awake/OnEnable/OnDisable as the behaviour's enabled and active state require.</summary>
        internal static void Refresh(MonoBehaviour b)
        {
            GameObject g = b.go;
            if (b.destroyed || g == null || g.destroyed || g.isPrefab || g.deferred) return;
            bool active = g.activeInHierarchy;
            if (!active) Coroutines.Stop(b, null);
            if (active && !b.awoken)
            {
                b.awoken = true;
                Messages.Send(b, "Awake");
                if (b.destroyed || g.destroyed) return;
                active = g.activeInHierarchy;
            }
            bool want = active && b.mEnabled && b.awoken;
            if (want && !b.enableSent) { b.enableSent = true; Messages.Send(b, "OnEnable"); }
            else if (!want && b.enableSent) { b.enableSent = false; Messages.Send(b, "OnDisable"); }
        }

        internal static void RefreshTree(GameObject root)
        {
            if (root.isPrefab || root.deferred) return;
            foreach (GameObject g in root.Subtree())
                foreach (Component c in g.components.ToArray())
                    if (c is MonoBehaviour mb) Refresh(mb);
        }

        /// <summary>Sends a message to every script on live, active objects (enabled or not).</summary>
        internal static void Broadcast(string message, params object[] args)
        {
            foreach (MonoBehaviour b in Scripts())
                if (b.awoken && b.go.activeInHierarchy) Messages.Send(b, message, args);
        }

        // ---- destruction ----

        internal static void QueueDestroy(Object obj, float t)
        {
            if (Object.IsDead(obj)) return;
            if (t <= 0f) { if (!pendingDestroy.Contains(obj)) pendingDestroy.Add(obj); }
            else delayedDestroy.Add(new KeyValuePair<Object, double>(obj, t));
        }

        internal static void DestroyNow(Object o)
        {
            if (Object.IsDead(o)) return;
            if (o is GameObject g)
            {
                List<GameObject> tree = g.Subtree();
                foreach (GameObject x in tree)
                    foreach (Component c in x.components.ToArray())
                        if (c is MonoBehaviour mb && mb.enableSent) { mb.enableSent = false; Messages.Send(mb, "OnDisable"); }
                foreach (GameObject x in tree)
                    foreach (Component c in x.components.ToArray())
                        if (c is MonoBehaviour mb && mb.awoken && !mb.destroyed) Messages.Send(mb, "OnDestroy");
                foreach (GameObject x in tree)
                {
                    x.destroyed = true;
                    foreach (Component c in x.components)
                    {
                        c.destroyed = true;
                        if (c is MonoBehaviour mb) Coroutines.Stop(mb, null);
                    }
                    objects.Remove(x);
                }
                Transform p = g.transform.parentT;
                if (p != null) { p.children.Remove(g.transform); g.transform.parentT = null; }
            }
            else if (o is Component c)
            {
                if (c is Transform) { EngineError("Can't destroy the Transform of '" + c.name + "'; destroy the GameObject instead"); return; }
                if (c is MonoBehaviour mb)
                {
                    if (mb.enableSent) { mb.enableSent = false; Messages.Send(mb, "OnDisable"); }
                    if (mb.awoken) Messages.Send(mb, "OnDestroy");
                    Coroutines.Stop(mb, null);
                }
                c.destroyed = true;
                if (c.go != null) c.go.components.Remove(c);
            }
            else o.destroyed = true;
        }

        // ---- Instantiate ----

        internal static Object Clone(Object original, bool setPose, Vector3 position, Quaternion rotation)
        {
            if (Object.IsDead(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcRoot = original as GameObject;
            if (srcRoot == null && original is Component oc) srcRoot = oc.gameObject;
            if (srcRoot == null) return original.CopyAsset();

            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            List<GameObject> src = srcRoot.Subtree();
            var pairs = new List<KeyValuePair<Component, Component>>();
            foreach (GameObject s in src)
            {
                var d = new GameObject(s.name);
                d.tag = s.tag;
                d.activeSelfFlag = s.activeSelfFlag;
                map[s] = d;
                map[s.transform] = d.transform;
                foreach (Component c in s.components)
                {
                    if (c is Transform || c.destroyed) continue;
                    var dc = (Component)Activator.CreateInstance(c.GetType(), true);
                    dc.go = d;
                    d.components.Add(dc);
                    map[c] = dc;
                    pairs.Add(new KeyValuePair<Component, Component>(c, dc));
                }
            }
            foreach (GameObject s in src)
            {
                Transform dt = ((GameObject)map[s]).transform;
                dt.localPosition = s.transform.localPosition;
                dt.localRotation = s.transform.localRotation;
                if (s != srcRoot)
                {
                    var parent = (Transform)map[s.transform.parentT];
                    dt.parentT = parent;
                    parent.children.Add(dt);
                }
            }
            var root = (GameObject)map[srcRoot];
            root.name = srcRoot.name + "(Clone)";
            root.transform.localPosition = setPose ? position : srcRoot.transform.position;
            root.transform.localRotation = setPose ? rotation : srcRoot.transform.rotation;

            foreach (var p in pairs)
            {
                CopyFields(p.Key, p.Value, p.Key.GetType(), map);
                if (p.Key is Behaviour sb) ((Behaviour)p.Value).mEnabled = sb.mEnabled;
            }
            RefreshTree(root);
            return original is GameObject ? root : (Object)map[original];
        }

        static bool IsEngineBase(Type t)
        {
            return t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour) || t == typeof(object);
        }

        static void CopyFields(object from, object to, Type type, Dictionary<object, object> map)
        {
            for (Type t = type; t != null && !IsEngineBase(t); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                    // Unity's Instantiate copies only serialized fields. This copies private
                    // script fields as well, but leaves delegates and the engine's own non-public
                    // fields at the clone's constructor values.
                    if (!f.IsPublic && t.Assembly == typeof(Object).Assembly) continue;   // engine-internal state
                    if (CopyValue(f.GetValue(from), map, out object v)) f.SetValue(to, v);
                }
            }
        }

        // False when the clone keeps its own (constructor) value: references Unity would not serialize.
        static bool CopyValue(object v, Dictionary<object, object> map, out object result)
        {
            result = v;
            if (v == null || v is string || v is Delegate) return !(v is Delegate);
            Type vt = v.GetType();
            if (vt.IsValueType) return true;
            if (map.TryGetValue(v, out object mapped)) { result = mapped; return true; }
            if (v is Object) return true;   // assets and objects outside the hierarchy are shared
            if (vt.IsArray && vt.GetArrayRank() == 1)
            {
                var a = (Array)v;
                var copy = Array.CreateInstance(vt.GetElementType(), a.Length);
                map[v] = copy;
                for (int i = 0; i < a.Length; i++)
                    copy.SetValue(CopyValue(a.GetValue(i), map, out object e) ? e : null, i);
                result = copy;
                return true;
            }
            if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(vt);
                map[v] = list;
                foreach (object item in (IList)v) list.Add(CopyValue(item, map, out object e) ? e : null);
                result = list;
                return true;
            }
#pragma warning disable SYSLIB0050 // [System.Serializable] is how Unity marks plain classes it copies
            bool serializable = (vt.Attributes & TypeAttributes.Serializable) != 0;
#pragma warning restore SYSLIB0050
            if (vt.IsClass && serializable && vt.Assembly != typeof(object).Assembly
                && !(vt.Namespace ?? "").StartsWith("System", StringComparison.Ordinal))
            {
                object copy = vt.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                    ? Activator.CreateInstance(vt, true) : RuntimeHelpers.GetUninitializedObject(vt);
                map[v] = copy;
                CopyFields(v, copy, vt, map);
                result = copy;
                return true;
            }
            return false;
        }

        // ---- logging ----

        internal static void Log(string line) { LogWriter?.WriteLine(line); }

        static void Report(string text)
        {
            LogWriter?.WriteLine(text);
            Console.Error.WriteLine(text);
        }

        internal static void EngineError(string message) { Report("ERROR: " + message); }

        internal static void ScriptException(MonoBehaviour b, string message, Exception e)
        {
            Report("Exception in " + (b == null ? "?" : b.GetType().Name) + "." + message + ": " + e);
        }
    }

    public static class Time
    {
        internal const float FrameStep = 1f / 30f;
        internal static double timeD;
        static float scale = 1f;

        public static float time { get { return (float)timeD; } }
        /// <summary>timeScale / 30: a fixed frame step of scaled time.</summary>
        public static float deltaTime { get { return scale * FrameStep; } }
        public static float timeScale { get { return scale; } set { scale = value < 0f ? 0f : value; } }

        internal static void Advance() { timeD += deltaTime; }
        internal static void ResetState() { timeD = 0; scale = 1f; }
    }

    public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        /// <summary>Loads at the end of the current frame.</summary>
        public static void LoadLevel(string name)
        {
            if (Runtime.SceneIndex(name) < 0) { Runtime.EngineError("Level '" + name + "' couldn't be loaded because it is not registered"); return; }
            Runtime.QueueLoad(name);
        }
        public static void LoadLevel(int index)
        {
            string name = Runtime.SceneName(index);
            if (name == null) { Runtime.EngineError("Level " + index + " couldn't be loaded because it is not registered"); return; }
            Runtime.QueueLoad(name);
        }
        public static bool isLoadingLevel { get { return Runtime.IsLoadQueued; } }
        public static string loadedLevelName { get { return Runtime.CurrentScene; } }
        /// <summary>
        /// Any registered level reports as fully streamed and an unknown one reports 0, with no
        /// gradual progress as in Unity.
        /// </summary>
        public static float GetStreamProgressForLevel(string levelName) { return Runtime.SceneIndex(levelName) >= 0 ? 1f : 0f; }

        /// <summary>
        /// The platform is fixed to Android in this stub, whatever the host is.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static NetworkReachability internetReachability
        {
            // Reachability follows only InternetReachable, so a carrier data network is never
            // reported.
            get { return Runtime.InternetReachable ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable; }
        }

        /// <summary>Sends OnApplicationQuit, saves PlayerPrefs and sets Runtime.QuitRequested.</summary>
        public static void Quit()
        {
            // Quit does not stop the frame loop itself; Step keeps running, and only the
            // QuitRequested flag tells the host to stop.
            Runtime.Broadcast("OnApplicationQuit");
            PlayerPrefs.Save();
            Runtime.QuitRequested = true;
        }

        // A blank 1x1 PNG.
        static readonly byte[] BlankPng = Convert.FromBase64String(
            "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg==");

        public static void CaptureScreenshot(string filename)
        {
            // Unity writes an image of the rendered screen, while this writes the same fixed blank
            // image every time.
            try { File.WriteAllBytes(filename, BlankPng); }
            catch (Exception e) { Runtime.EngineError("CaptureScreenshot failed: " + e.Message); }
        }
    }

    public static class Debug
    {
        /// <summary>
        /// Messages, warnings and errors all go to LogWriter only and are dropped when it is null,
        /// while Unity shows them in its console and log.
        /// </summary>
        public static void Log(object message) { Runtime.Log(Text(message)); }
        public static void LogWarning(object message) { Runtime.Log("WARNING: " + Text(message)); }
        public static void LogError(object message) { Runtime.Log("ERROR: " + Text(message)); }
        static string Text(object m) { return m == null ? "Null" : m.ToString(); }
    }
}
