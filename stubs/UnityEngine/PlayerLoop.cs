// Unity engine stand-in: the player loop (lifecycle messages, coroutines, Invoke, end-of-frame Destroy); RunFrame runs one frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Drives behaviours through a frame-by-frame lifecycle. GameObject and Behaviour hooks call
    /// Wake, Sleep, EnabledChanged and ActivationChanged to send Awake, OnEnable and OnDisable.
    /// RunFrame advances Time, calls Start once for each live behaviour, then runs the FixedUpdate
    /// steps, Update, the Invoke calls that are due, a coroutine pass, LateUpdate and OnGUI. It
    /// then runs a second coroutine pass and finally carries out the Destroy requests that have
    /// come due. Messages are found by reflection on the behaviour's type chain, cached per type
    /// and name, and invoked with their exceptions logged. Coroutines remember what they last
    /// yielded, and Resume decides on each pass whether to step them.
    /// </summary>
    public class YieldInstruction { }
    public sealed class Coroutine : YieldInstruction
    {
        internal IEnumerator routine;
        internal MonoBehaviour owner;
        internal object wait;
        internal int frame;
        internal bool done;
    }

    public static class PlayerLoop
    {
        internal class Invocation { public MonoBehaviour owner; public string method; public float due; }
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(Object obj, float due)> doomed = new List<(Object, float)>();
        static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();

        public static bool quitRequested;

        public static GameObject Placeholder(string name) => new GameObject(name, true, true);

        public static void RunFrame(float seconds = 1f / 30f)
        {
            Time.Advance(seconds);
            foreach (var mb in behaviours.ToArray())
                if (mb.live && !mb.started && !mb.destroyed)
                {
                    mb.started = true;
                    if (Call(mb, "Start", None) is IEnumerator e) Start(mb, e);
                }
            while (Time.fixedTime + Time.fixedDeltaTime <= Time.time)
            {
                Time.fixedTime += Time.fixedDeltaTime;
                Broadcast("FixedUpdate");
            }
            Broadcast("Update");
            foreach (var i in invokes.ToArray())
            {
                if (i.owner.destroyed) { invokes.Remove(i); continue; }
                if (Time.time < i.due || !invokes.Contains(i)) continue;
                invokes.Remove(i);
                Call(i.owner, i.method, None, out bool called);
                if (!called) Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
            }
            Resume(false);
            Broadcast("LateUpdate");
            // OnGUI is called once per frame here, while Unity calls it at least twice per frame,
            // once for the layout event and once for repaint.
            Broadcast("OnGUI");
            Resume(true);
            foreach (var d in doomed.ToArray())
                if (d.due <= Time.time) { doomed.Remove(d); DestroyNow(d.obj); }
        }

        static void Broadcast(string message)
        {
            foreach (var mb in behaviours.ToArray())
                if (mb.live && mb.started && !mb.destroyed) Call(mb, message, None);
        }

        static MethodInfo[] Find(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var found)) return found;
            var l = new List<MethodInfo>();
            for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethod && !l.Exists(x => x.GetBaseDefinition() == m.GetBaseDefinition())) l.Add(m);
            return methods[(type, name)] = l.ToArray();
        }

        // Calls the named method of a behaviour (any visibility): a message or Invoke takes no argument (None),
        // SendMessage takes none or its value. Logs what the method throws, as Unity does.
        internal static readonly object None = new object();
        internal static object Call(MonoBehaviour mb, string name, object arg) => Call(mb, name, arg, out _);
        static object Call(MonoBehaviour mb, string name, object arg, out bool called)
        {
            called = false;
            foreach (var m in Find(mb.GetType(), name))
            {
                var ps = m.GetParameters();
                object[] args = null;
                if (ps.Length == 1)
                {
                    if (arg == None) continue;
                    if (arg == null ? ps[0].ParameterType.IsValueType : !ps[0].ParameterType.IsInstanceOfType(arg)) continue;
                    args = new[] { arg };
                }
                called = true;
                try { return m.Invoke(mb, args); }
                catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
            }
            return null;
        }

        internal static bool Message(GameObject go, string name, object arg)
        {
            bool any = false;
            foreach (var c in go.components.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed) { Call(mb, name, arg, out bool called); any |= called; }
            return any;
        }

        internal static void Wake(MonoBehaviour mb)
        {
            if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake", None); }
            if (mb.enabled && !mb.live && !mb.destroyed && mb.gameObject.activeInHierarchy) { mb.live = true; Call(mb, "OnEnable", None); }
        }

        static void Sleep(MonoBehaviour mb)
        {
            if (!mb.live) return;
            mb.live = false;
            Call(mb, "OnDisable", None);
        }

        internal static void EnabledChanged(MonoBehaviour mb)
        {
            if ((object)mb.go == null || !mb.awoken || !mb.go.activeInHierarchy) return;
            if (mb.enabled) Wake(mb); else Sleep(mb);
        }

        internal static void ActivationChanged(GameObject go, bool was)
        {
            bool now = go.activeInHierarchy;
            if (now != was) Activate(go.transform, now);
        }

        static void Activate(Transform t, bool on)
        {
            if (on && !t.go.activeInHierarchy) return;
            foreach (var c in t.go.components.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed)
                {
                    if (on) Wake(mb);
                    else { Sleep(mb); StopCoroutines(mb, x => true); }
                }
            foreach (var ch in t.children.ToArray()) if (ch.go.active) Activate(ch, on);
        }

        internal static IEnumerable<GameObject> All()
        {
            var stack = new Stack<Transform>();
            for (int i = roots.Count - 1; i >= 0; i--) stack.Push(roots[i].transform);
            while (stack.Count > 0)
            {
                var t = stack.Pop();
                yield return t.go;
                for (int i = t.children.Count - 1; i >= 0; i--) stack.Push(t.children[i]);
            }
        }

        internal static void Destroy(Object obj, float t)
        {
            if ((object)obj == null || obj.destroyed) return;
            doomed.Add((obj, Time.time + t));
        }

        internal static void DestroyNow(Object obj)
        {
            if ((object)obj == null || obj.destroyed) return;
            if (obj is GameObject go)
            {
                if (go.activeInHierarchy) Activate(go.transform, false);
                var t = go.transform;
                if ((object)t.p != null) t.p.children.Remove(t); else roots.Remove(go);
                t.p = null;
                Kill(t);
            }
            else if (obj is Transform) Debug.LogError("Destroying the transform component is not allowed.");
            else if (obj is Component c)
            {
                if (c is MonoBehaviour mb) { Sleep(mb); if (mb.awoken) Call(mb, "OnDestroy", None); behaviours.Remove(mb); }
                c.go?.components.Remove(c);
                c.destroyed = true;
            }
            else obj.destroyed = true;
        }

        static void Kill(Transform t)
        {
            foreach (var c in t.go.components)
                if (c is MonoBehaviour mb && !mb.destroyed) { if (mb.awoken) Call(mb, "OnDestroy", None); behaviours.Remove(mb); }
            foreach (var ch in t.children.ToArray()) Kill(ch);
            foreach (var c in t.go.components) c.destroyed = true;
            t.go.destroyed = true;
            invokes.RemoveAll(i => i.owner.destroyed);
        }

        internal static void LoadLevel()
        {
            foreach (var go in roots.ToArray()) if (!go.dontDestroy) Destroy(go, 0f);
        }

        internal static Coroutine Start(MonoBehaviour mb, IEnumerator routine)
        {
            if (routine == null) return null;
            if ((object)mb.go != null && !mb.go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { routine = routine, owner = mb };
            coroutines.Add(co);
            Step(co);
            return co;
        }

        static void Step(Coroutine co)
        {
            try
            {
                if (!co.routine.MoveNext()) { Finish(co); return; }
            }
            catch (Exception e) { Debug.LogException(e); Finish(co); return; }
            var y = co.routine.Current;
            co.wait = y;
            co.frame = Time.frameCount;
            if (y is IEnumerator nested) co.wait = Start(co.owner, nested);
        }

        // A coroutine that waits for one that has ended goes on at once, as in Unity.
        static void Finish(Coroutine co)
        {
            co.done = true;
            foreach (var waiting in coroutines.ToArray())
                if (waiting.wait == co && !waiting.done && !waiting.owner.destroyed) Step(waiting);
        }

        static void Resume(bool endOfFrame)
        {
            foreach (var co in coroutines.ToArray())
            {
                if (co.owner.destroyed) co.done = true;
                if (co.done) { coroutines.Remove(co); continue; }
                // Any other yielded value, whatever its type, resumes in the first pass before
                // LateUpdate on a later frame, while in Unity a WaitForSeconds would wait its time
                // and a WaitForEndOfFrame would resume after OnGUI.
                bool ready = co.wait switch
                {
                    Coroutine c => c.done,
                    WWW w => w.isDone,
                    _ => !endOfFrame && Time.frameCount > co.frame,
                };
                if (ready) Step(co);
                if (co.done) coroutines.Remove(co);
            }
        }

        internal static void StopCoroutines(MonoBehaviour mb, Predicate<Coroutine> match)
        {
            foreach (var co in coroutines) if (co.owner == (object)mb && match(co)) co.done = true;
        }
    }
}
