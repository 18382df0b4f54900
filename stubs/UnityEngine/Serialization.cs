// Unity engine stand-in: serialized fields, Instantiate (deep copy with remapped references) and the placeholders for missing prefab content.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    static class Serialization
    {
        static readonly Assembly engine = typeof(Object).Assembly;

        // Engine types keep every field not marked [NonSerialized]; game and plug-in types keep their public and [SerializeField] fields of a serializable type.
        internal static IEnumerable<FieldInfo> Fields(Type t, bool withEngine)
        {
            for (; t != null && t != typeof(object); t = t.BaseType)
            {
                bool eng = t.Assembly == engine;
                if (eng && !withEngine) yield break;
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsDefined(typeof(NonSerializedAttribute)) || f.IsInitOnly) continue;
                    // A serializable class keeps its delegate, as a serialized event keeps its target and method.
                    if (eng || (f.IsPublic || f.IsDefined(typeof(SerializeField))) && (Serializable(f.FieldType) ||
                        CustomClass(t) && typeof(Delegate).IsAssignableFrom(f.FieldType))) yield return f;
                }
            }
        }

        internal static bool Serializable(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t.Assembly == engine || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return t.GetArrayRank() == 1 && Element(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Element(t.GetGenericArguments()[0]);
            return CustomClass(t);
        }
        static bool Element(Type e) => !e.IsArray && !(e.IsGenericType && e.GetGenericTypeDefinition() == typeof(List<>)) && Serializable(e);
        internal static bool CustomClass(Type t) =>
            !t.IsGenericType && t.IsDefined(typeof(SerializableAttribute), false) && t.Assembly != typeof(object).Assembly && !typeof(Delegate).IsAssignableFrom(t);

        internal static object New(Type t) =>
            t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);

        internal static void CopyFields(object src, object dst, Dictionary<object, object> map, int depth)
        {
            foreach (var f in Fields(src.GetType(), true)) f.SetValue(dst, Copy(f.GetValue(src), map, depth));
        }

        static object Copy(object v, Dictionary<object, object> map, int depth)
        {
            switch (v)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out var m) ? m : o;
                case string _: case ValueType _: return v;
                case Array a:
                    var r = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++) r.SetValue(Copy(a.GetValue(i), map, depth), i);
                    return r;
                case IList l:
                    var n = (IList)Activator.CreateInstance(v.GetType());
                    foreach (var x in l) n.Add(Copy(x, map, depth));
                    return n;
                case AnimationCurve c: return new AnimationCurve(c.keys);
                case Delegate d: return d.Target != null && map.TryGetValue(d.Target, out var to) ? Delegate.CreateDelegate(d.GetType(), to, d.Method) : d;
            }
            if (depth > 7) return null;
            var copy = New(v.GetType());
            CopyFields(v, copy, map, depth + 1);
            return copy;
        }
    }

    static class Cloner
    {
        internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            var src = original as GameObject ?? (original as Component)?.gameObject;
            if ((object)src == null)
            {
                var o = original.ShallowCopy();
                o.name = original.name + "(Clone)";
                return o;
            }
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var root = Make(src.transform, map);
            foreach (var kv in map)
                if (kv.Key is Component c) Serialization.CopyFields(c, kv.Value, map, 0);
            foreach (var kv in map)
                if (kv.Value is GameObject go) go.inScene = true;
                else if (kv.Value is MonoBehaviour mb) PlayerLoop.behaviours.Add(mb);
            PlayerLoop.roots.Add(root.go);
            root.go.name = src.name + "(Clone)";
            root.localPosition = position ?? src.transform.position;
            root.localRotation = rotation ?? src.transform.rotation;
            if (root.go.active) PlayerLoop.ActivationChanged(root.go, false);
            return (Object)map[original];
        }

        static Transform Make(Transform s, Dictionary<object, object> map)
        {
            var go = new GameObject(s.gameObject.name, false, s.gameObject.isPlaceholder) { active = s.gameObject.active, layer = s.gameObject.layer, tag = s.gameObject.tag };
            map[s.gameObject] = go;
            map[s] = go.transform;
            for (int i = 1; i < s.gameObject.components.Count; i++)
            {
                var c = s.gameObject.components[i];
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.go = go;
                go.components.Add(n);
                map[c] = n;
            }
            foreach (var ch in s.children)
            {
                var t = Make(ch, map);
                t.p = go.transform;
                go.transform.children.Add(t);
            }
            return go.transform;
        }
    }

    static class Placeholders
    {
        internal static Transform Child(Transform parent, string name)
        {
            var go = new GameObject(name, parent.gameObject.inScene, true);
            go.transform.SetParent(parent, false);
            return go.transform;
        }

        // A component type already on the way up gets no further placeholder of itself, so that fields that refer to their own kind end.
        static bool Nested(Transform t, Type type)
        {
            for (int depth = 0; (object)t != null; t = t.p, depth++)
                if (depth > 24 || t.gameObject.components.Exists(x => x.GetType() == type)) return true;
            return false;
        }

        internal static Component Add(GameObject go, Type t) =>
            typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && !t.ContainsGenericParameters ? go.AddComponent(t) : null;

        // The prefab content that code needs, in UI/Lists under the resources folder: "Type.field count [name]" lines for the
        // lists and arrays that code indexes (placeholder children named name1..nameN, the field's name by default),
        // "Type.field off [Kind]" for a field's object that starts inactive (with a component of that type), "Type.field @path" for a field that is the object at
        // path from the component's own (.. its parent), "Type.field ^" for one that is the component of its type it sits
        // under, "Type.field Kind" for a child with a component of that type, "Type.field res path" for a prefab of the resources,
        // and "Type[.path] Component.member Method" for an event of that component on the object at path that runs the
        // component's Method: an event list (a button's onClick, a tween's onFinished) or a message's function name (NGUI's
        // UIButtonMessage, which hands the clicked object on).
        static Dictionary<string, string[]> lists;
        static List<string[]> events;
        static string listsFolder;
        static string[] Entries(FieldInfo f, Type from = null)
        {
            if (lists == null || listsFolder != Resources.folder)
            {
                lists = new Dictionary<string, string[]>();
                events = new List<string[]>();
                listsFolder = Resources.folder;
                foreach (var line in Resources.Load<TextAsset>("UI/Lists").text.Split('\n'))
                    if (!line.StartsWith("#") && line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries) is var w && w.Length > 1)
                        if (w.Length > 2 && w[1].Contains('.')) events.Add(w); else lists[w[0]] = w;
            }
            for (var t = from ?? f?.DeclaringType; t != null; t = t == f.DeclaringType ? null : t.BaseType)
                if (lists.TryGetValue(t.FullName + "." + f.Name, out var e)) return e;
            return null;
        }

        // A path stays inside the prefab content: above it there is nothing to link to.
        static GameObject At(Transform t, string path)
        {
            foreach (var part in path.Split('/', StringSplitOptions.RemoveEmptyEntries))
                if ((object)t != null) t = part != ".." ? t.Seek(part, true) : (object)t.p != null && t.p.gameObject.isPlaceholder ? t.p : null;
            return (object)t == null ? null : t.gameObject;
        }

        static void Wire(Component c)
        {
            Entries(null);
            for (var t = c.GetType(); t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
                Wire(c, t);
        }

        static void Wire(Component c, Type t)
        {
            string type = t.FullName;
            foreach (var w in events)
            {
                if (w[0] != type && !w[0].StartsWith(type + ".")) continue;
                var on = w[1].Split('.');
                var target = At(c.transform, w[0].Length > type.Length ? w[0].Substring(type.Length + 1) : "");
                var owner = target.GetComponent(Array.Find(AppDomain.CurrentDomain.GetAssemblies(), a => a.GetType(on[0]) != null).GetType(on[0]));
                var member = owner.GetType().GetField(on[1]);
                if (member.FieldType == typeof(string))
                {
                    member.SetValue(owner, w[2]);
                    owner.GetType().GetField("target").SetValue(owner, c.gameObject);
                    continue;
                }
                var list = (IList)member.GetValue(owner);
                var kind = list.GetType().GetGenericArguments()[0];
                var method = t.GetMethod(w[2], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
                list.Add(Activator.CreateInstance(kind, Delegate.CreateDelegate(kind.GetNestedType("Callback"), c, method)));
                // A tween that reports its end waits, as on the prefab, until code plays it.
                if (on[1] == "onFinished") ((Behaviour)owner).enabled = false;
            }
        }

        // A component on prefab content gets what the missing prefab would have given it: a placeholder child for each null
        // GameObject or Component field, what its view lists for it, and empty strings, arrays, lists and serializable
        // objects.
        internal static void Fill(Component c)
        {
            foreach (var f in Serialization.Fields(c.GetType(), false))
            {
                var ft = f.FieldType;
                var v = f.GetValue(c);
                if (ft == typeof(GameObject) || typeof(Component).IsAssignableFrom(ft))
                {
                    var e = Entries(f, c.GetType());
                    if (e != null && e[1] == "^")
                        for (var t = c.transform; (object)t != null && (Object)f.GetValue(c) == null; t = t.p)
                            f.SetValue(c, t.gameObject.components.Find(x => x != c && ft.IsInstanceOfType(x)));
                    var kind = e == null || e.Length > 2 && e[1] != "off" ? null : c.GetType().Assembly.GetType(e[e.Length - 1]);
                    if ((Object)f.GetValue(c) != null || (kind ?? ft).IsAbstract) continue;
                    var at = e != null && e[1][0] == '@' ? At(c.transform, e[1].Substring(1)) : null;
                    // A link to a component holds where the object there has one.
                    Object linked = ft == typeof(GameObject) ? at : at?.components.Find(ft.IsInstanceOfType);
                    if ((object)linked == null && ft != typeof(GameObject) && ft != typeof(Transform) && Nested(c.transform, kind ?? ft)) continue;
                    var ch = (object)linked != null ? at : e?[1] == "res" ? (GameObject)Resources.Load(e[2]) : c.transform.Seek(f.Name, true).gameObject;
                    if (e != null && e[1] == "off") ch.SetActive(false);
                    if (ft == typeof(GameObject) && kind != null) ch.GetComponent(kind);
                    f.SetValue(c, ft == typeof(GameObject) ? ch : (object)linked ?? ch.GetComponent(kind ?? ft));
                }
                else if ((ft.IsArray || ft.IsGenericType) && Entries(f, c.GetType()) is string[] e)
                {
                    var et = ft.IsArray ? ft.GetElementType() : ft.GetGenericArguments()[0];
                    var items = Array.CreateInstance(et, int.Parse(e[1]));
                    for (int i = 0; i < items.Length; i++)
                    {
                        var ch = Child(c.transform, (e.Length > 2 ? e[2] : f.Name) + (i + 1)).gameObject;
                        items.SetValue(et == typeof(GameObject) ? ch : ch.GetComponent(et), i);
                    }
                    f.SetValue(c, ft.IsArray ? items : Activator.CreateInstance(ft, items));
                }
                else if (v == null && !typeof(Object).IsAssignableFrom(ft))
                {
                    if (ft == typeof(string)) f.SetValue(c, "");
                    else if (ft.IsArray) f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0));
                    else if (ft.IsClass && !ft.IsAbstract) f.SetValue(c, Serialization.New(ft));
                }
            }
            Wire(c);
        }
    }
}
