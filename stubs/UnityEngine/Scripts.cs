// Stand-in for the Unity engine: MonoBehaviour, script messages by name, coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Only parameterless methods are found here, unlike Unity, whose string overload also takes an
    /// optional argument and can start a coroutine method that has one parameter.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        // Engine state; never copied by Instantiate.
        internal bool awoken, started, enableSent;

        public static void print(object message) { Debug.Log(message); }

        /// <summary>Runs the routine at once up to its first yield.</summary>
        public Coroutine StartCoroutine(IEnumerator routine) { return Coroutines.Start(this, routine, null); }

        /// <summary>Starts the parameterless IEnumerator method of that name (most derived first, any visibility).</summary>
        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo m = Messages.Find(GetType(), methodName, 0);
            if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
            {
                Runtime.EngineError("Coroutine '" + methodName + "' couldn't be started on " + GetType().Name + "!");
                return null;
            }
            IEnumerator routine;
            try { routine = (IEnumerator)m.Invoke(this, null); }
            catch (TargetInvocationException e) { Runtime.ScriptException(this, methodName, e.InnerException); return null; }
            return Coroutines.Start(this, routine, methodName);
        }

        public void StopCoroutine(string methodName) { Coroutines.Stop(this, methodName); }
        public void StopAllCoroutines() { Coroutines.Stop(this, null); }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string methodName;
        internal bool done;
        internal object waitFor;     // the last yielded value
        internal int yieldFrame;     // frame of the last yield
        internal double resumeTime;  // for WaitForSeconds
        internal Coroutine() { }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>Finds and calls script messages by name, cached per type.</summary>
    internal static class Messages
    {
        static readonly Dictionary<(Type, string, int), MethodInfo> cache = new Dictionary<(Type, string, int), MethodInfo>();

        /// <summary>The first declaration with that name and parameter count, most derived class first.</summary>
        internal static MethodInfo Find(Type type, string name, int paramCount)
        {
            var key = (type, name, paramCount);
            if (cache.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length == paramCount) { found = m; break; }
                }
                if (found != null) break;
            }
            cache[key] = found;
            return found;
        }

        /// <summary>Calls the message if the script has it; exceptions are logged, not thrown.</summary>
        internal static void Send(MonoBehaviour b, string name, params object[] args)
        {
            MethodInfo m = Find(b.GetType(), name, args.Length);
            if (m == null) return;
            object result;
            try { result = m.Invoke(b, args.Length == 0 ? null : args); }
            catch (TargetInvocationException e) { Runtime.ScriptException(b, name, e.InnerException); return; }
            catch (ArgumentException e) { Runtime.ScriptException(b, name, e); return; }
            if (result is IEnumerator routine) Coroutines.Start(b, routine, null);
        }
    }

    internal static class Coroutines
    {
        static readonly List<Coroutine> running = new List<Coroutine>();

        internal static void Clear() { running.Clear(); }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string name)
        {
            if (routine == null) { Runtime.EngineError("StartCoroutine: routine is null"); return null; }
            if (Object.IsDead(owner) || !owner.gameObject.activeInHierarchy)
            {
                Runtime.EngineError("Coroutine couldn't be started because the game object '" + (owner == null ? "" : owner.name) + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = owner, routine = routine, methodName = name };
            running.Add(c);
            Advance(c);
            return c;
        }

        internal static void Stop(MonoBehaviour owner, string name)
        {
            foreach (Coroutine c in running)
                if (ReferenceEquals(c.owner, owner) && (name == null || c.methodName == name)) c.done = true;
            running.RemoveAll(c => c.done);
        }

        // Runs the routine to its next yield.
        static void Advance(Coroutine c)
        {
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { Runtime.ScriptException(c.owner, c.methodName ?? c.routine.GetType().Name, e); more = false; }
            if (!more) { c.done = true; return; }
            c.waitFor = c.routine.Current;
            c.yieldFrame = Runtime.frame;
            if (c.waitFor is WaitForSeconds w) c.resumeTime = Time.timeD + w.seconds;
        }

        static bool Ready(Coroutine c)
        {
            if (c.yieldFrame >= Runtime.frame) return false;
            switch (c.waitFor)
            {
                case WaitForSeconds _: return Time.timeD >= c.resumeTime - 1e-6;
                case WWW www: return www.isDone;
                case Coroutine inner: return inner.done;
                default: return true;
            }
        }

        /// <summary>Each frame after Update: resumes every routine whose wait is over.</summary>
        internal static void ResumeAll()
        {
            foreach (Coroutine c in running.ToArray())
            {
                if (c.done) continue;
                if (Object.IsDead(c.owner) || c.owner.gameObject == null || !c.owner.gameObject.activeInHierarchy) { c.done = true; continue; }
                if (Ready(c)) Advance(c);
            }
            running.RemoveAll(c => c.done);
        }
    }
}
