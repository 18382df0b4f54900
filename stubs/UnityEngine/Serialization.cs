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
                    if (eng || (f.IsPublic || f.IsDefined(typeof(SerializeField))) && Serializable(f.FieldType)) yield return f;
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

        // A component type already on the way up gets no further placeholder of itself, so that fields that refer to their own kind
        // end; such a field refers to the nearest one above, as a prefab's reference back to its owner does.
        static bool Nested(Transform t, Type type)
        {
            for (int depth = 0; (object)t != null; t = t.p, depth++)
                if (depth > 24 || t.gameObject.components.Exists(x => x.GetType() == type)) return true;
            return false;
        }

        static Component Owner(Transform t, Type type)
        {
            for (t = t.p; (object)t != null; t = t.p)
                if (t.gameObject.components.Find(x => x.GetType() == type) is Component c) return c;
            return null;
        }

        internal static Component Add(GameObject go, Type t) =>
            typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && !t.ContainsGenericParameters ? go.AddComponent(t) : null;

        // The lists and arrays of prefab content that code indexes: "Type.field count [name]" lines in UI/Lists under the
        // resources folder; the entries are placeholder children named name1..nameN (the field's name by default).
        static Dictionary<string, string[]> lists;
        static string listsFolder;
        static string[] Entries(FieldInfo f)
        {
            if (lists == null || listsFolder != Resources.folder)
            {
                lists = new Dictionary<string, string[]>();
                listsFolder = Resources.folder;
                foreach (var line in Resources.Load<TextAsset>("UI/Lists").text.Split('\n'))
                    if (!line.StartsWith("#") && line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries) is var w && w.Length > 1) lists[w[0]] = w;
            }
            return lists.TryGetValue(f.DeclaringType.FullName + "." + f.Name, out var e) ? e : null;
        }

        // The buttons of prefab content bound to methods of its components: "Type child method" lines in UI/Buttons; the
        // child's click runs the method, as the prefab's binding does.
        static List<string[]> buttons;
        static string buttonsFolder;
        static void Bind(Component c)
        {
            if (buttons == null || buttonsFolder != Resources.folder)
            {
                buttons = new List<string[]>();
                buttonsFolder = Resources.folder;
                foreach (var line in (Resources.Load<TextAsset>("UI/Buttons").text ?? "").Split('\n'))
                    if (!line.StartsWith("#") && line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries) is var w && w.Length > 2) buttons.Add(w);
            }
            for (var t = c.GetType(); c is MonoBehaviour mb && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (var w in buttons)
                    if (w[0] == t.FullName) c.transform.Find(w[1]).gameObject.AddComponent<PrefabButton>().Bind(mb, w[2]);
        }

        // A component on prefab content gets what the missing prefab would have given it: a placeholder child for each null
        // GameObject or Component field, the entries of its listed lists and arrays, and empty strings, arrays, lists and
        // serializable objects, and its bound buttons.
        internal static void Fill(Component c)
        {
            foreach (var f in Serialization.Fields(c.GetType(), false))
            {
                var ft = f.FieldType;
                var v = f.GetValue(c);
                if (ft == typeof(GameObject) || typeof(Component).IsAssignableFrom(ft))
                {
                    if ((Object)v != null || ft.IsAbstract) continue;
                    if (ft != typeof(GameObject) && ft != typeof(Transform) && Nested(c.transform, ft))
                    {
                        f.SetValue(c, Owner(c.transform, ft));
                        continue;
                    }
                    var ch = Child(c.transform, f.Name).gameObject;
                    f.SetValue(c, ft == typeof(GameObject) ? ch : ch.GetComponent(ft));
                }
                else if ((ft.IsArray || ft.IsGenericType) && Entries(f) is string[] e)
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
            Bind(c);
        }
    }

    // A button of prefab content (UI/Buttons): a click runs the method the prefab binds it to.
    sealed class PrefabButton : MonoBehaviour
    {
        MonoBehaviour target;
        string method;

        internal void Bind(MonoBehaviour target, string method)
        {
            this.target = target;
            this.method = method;
        }

        void OnClick()
        {
            if (target != null) PlayerLoop.Call(target, method, PlayerLoop.None);
        }
    }
}
