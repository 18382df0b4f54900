// Unity engine stand-in: Object, GameObject, Component, Behaviour, MonoBehaviour.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Keeps the object graph in memory: each GameObject owns a component list whose first entry is
    /// its Transform, and scene objects join PlayerLoop's roots when built. Activation, enable,
    /// destroy and Invoke requests are handed to PlayerLoop. The destroyed flag lets == treat a
    /// destroyed object as equal to null.
    /// </summary>
    public class Object
    {
        [NonSerialized] internal bool destroyed;
        [NonSerialized] string objName;
        public virtual string name { get => objName; set => objName = value; }

        public static bool operator ==(Object a, Object b)
        {
            bool an = (object)a == null || a.destroyed, bn = (object)b == null || b.destroyed;
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object u ? this == u : o == null && destroyed;
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name + " (" + GetType().FullName + ")";
        internal Object ShallowCopy() => (Object)MemberwiseClone();

        public static Object Instantiate(Object original) => Cloner.Instantiate(original, null, null);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Cloner.Instantiate(original, position, rotation);
        public static void Destroy(Object obj) => PlayerLoop.Destroy(obj, 0f);
        public static void DontDestroyOnLoad(Object target)
        {
            var go = target is Component c ? c.gameObject : target as GameObject;
            // The root of whatever object is passed gets marked here, while Unity accepts only
            // root objects or their components and logs a warning for others.
            if ((object)go != null) go.transform.root.gameObject.dontDestroy = true;
        }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, isPlaceholder, inScene, dontDestroy;
        public int layer;
        /// <summary>
        /// Any string can be set as a tag here, while Unity throws a UnityException for a tag not
        /// defined in the project.
        /// </summary>
        public string tag = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, true, false) { }
        internal GameObject(string name, bool inScene, bool placeholder)
        {
            this.name = name;
            this.inScene = inScene;
            isPlaceholder = placeholder;
            var t = new Transform();
            t.go = this;
            components.Add(t);
            if (inScene) PlayerLoop.roots.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy
        {
            get
            {
                for (var t = transform; (object)t != null; t = t.p) if (!t.go.active) return false;
                return inScene && !destroyed;
            }
        }
        public void SetActive(bool value)
        {
            if (value == active) return;
            bool was = activeInHierarchy;
            active = value;
            PlayerLoop.ActivationChanged(this, was);
        }
        public Animation animation => GetComponent<Animation>();

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            if (isPlaceholder) Placeholders.Fill(c);
            if (c is MonoBehaviour mb && activeInHierarchy) PlayerLoop.Wake(mb);
            return c;
        }
        internal void Attach(Component c)
        {
            c.go = this;
            components.Add(c);
            if (inScene && c is MonoBehaviour mb) PlayerLoop.behaviours.Add(mb);
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type type)
        {
            foreach (var c in components) if (type.IsInstanceOfType(c)) return c;
            // On a placeholder object a failed lookup adds the component, where Unity's
            // GetComponent returns null.
            return isPlaceholder ? Placeholders.Add(this, type) : null;
        }
        public T[] GetComponents<T>()
        {
            var l = new List<T>();
            foreach (var c in components) if (c is T t) l.Add(t);
            return l.ToArray();
        }
        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);
        public T GetComponentInChildren<T>(bool includeInactive)
        {
            var a = GetComponentsInChildren<T>(includeInactive);
            return a.Length > 0 ? a[0] : isPlaceholder ? (T)(object)Placeholders.Add(this, typeof(T)) : default;
        }
        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var l = new List<T>();
            Collect(transform, includeInactive, l);
            return l.ToArray();
        }
        static void Collect<T>(Transform t, bool all, List<T> l)
        {
            if (!all && !t.go.activeInHierarchy) return;
            foreach (var c in t.go.components) if (c is T x) l.Add(x);
            foreach (var ch in t.children) Collect(ch, all, l);
        }
        public T GetComponentInParent<T>()
        {
            for (var t = transform; (object)t != null; t = t.p)
                foreach (var c in t.go.components) if (c is T x) return x;
            return isPlaceholder ? (T)(object)Placeholders.Add(this, typeof(T)) : default;
        }

        public void SendMessage(string methodName) => SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, object value) => SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            if (!activeInHierarchy) return;
            if (!PlayerLoop.Message(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject Find(string name)
        {
            int slash = name.IndexOf('/');
            string first = slash < 0 ? name : name.Substring(0, slash);
            foreach (var go in PlayerLoop.All())
            {
                if (!go.activeInHierarchy || go.name != first) continue;
                if (slash < 0) return go;
                var t = go.transform.Seek(name.Substring(slash + 1), false);
                if ((object)t != null && t.go.activeInHierarchy) return t.go;
            }
            return null;
        }
        public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
        /// <summary>
        /// A tag that no object carries gives null here, while Unity throws a UnityException if the
        /// tag is not defined.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (var go in PlayerLoop.All()) if (go.tag == tag && go.activeInHierarchy) return go;
            return null;
        }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject go;
        public GameObject gameObject => go;
        public Transform transform => go?.transform;
        public override string name { get => go?.name; set { if ((object)go != null) go.name = value; } }
        public T GetComponent<T>() => go.GetComponent<T>();
        public T[] GetComponentsInChildren<T>() => go.GetComponentsInChildren<T>();
        public T GetComponentInParent<T>() => go.GetComponentInParent<T>();
        public void SendMessage(string methodName, object value, SendMessageOptions options) => go.SendMessage(methodName, value, options);
    }

    public class Behaviour : Component
    {
        bool on = true;
        public bool enabled
        {
            get => on;
            set { if (on == value) return; on = value; if (this is MonoBehaviour mb) PlayerLoop.EnabledChanged(mb); }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken, live, started;

        public Coroutine StartCoroutine(IEnumerator routine) => PlayerLoop.Start(this, routine);
        public void Invoke(string methodName, float time) => PlayerLoop.invokes.Add(new PlayerLoop.Invocation { owner = this, method = methodName, due = Time.time + time });
        public void CancelInvoke() => PlayerLoop.invokes.RemoveAll(i => i.owner == (object)this);
        public void CancelInvoke(string methodName) => PlayerLoop.invokes.RemoveAll(i => i.owner == (object)this && i.method == methodName);
        public bool IsInvoking() => PlayerLoop.invokes.Exists(i => i.owner == (object)this);
    }
}
