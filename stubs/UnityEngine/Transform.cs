// Unity engine stand-in: Transform (hierarchy, local and world position, rotation, scale).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        [NonSerialized] internal Transform p;
        [NonSerialized] internal List<Transform> children = new List<Transform>();
        Vector3 lp, ls = Vector3.one;
        Quaternion lr = Quaternion.identity;

        public Vector3 localPosition { get => lp; set => lp = value; }
        public Vector3 localScale { get => ls; set => ls = value; }
        public Quaternion localRotation { get => lr; set => lr = value; }
        public Vector3 localEulerAngles { get => lr.eulerAngles; set => lr = Quaternion.Euler(value); }

        public Vector3 position
        {
            get => (object)p == null ? lp : p.TransformPoint(lp);
            set => lp = (object)p == null ? value : p.InverseTransformPoint(value);
        }
        public Quaternion rotation
        {
            get => (object)p == null ? lr.Normal : p.rotation * lr.Normal;
            set => lr = (object)p == null ? value : Quaternion.Inverse(p.rotation) * value;
        }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 lossyScale => (object)p == null ? ls : Vector3.Scale(p.lossyScale, ls);
        public Vector3 right { get => rotation * Vector3.right; set => rotation = Quaternion.FromToRotation(Vector3.right, value); }
        public Vector3 up { get => rotation * Vector3.up; set => rotation = Quaternion.FromToRotation(Vector3.up, value); }

        public Vector3 TransformPoint(Vector3 v)
        {
            v = lr.Normal * Vector3.Scale(ls, v) + lp;
            return (object)p == null ? v : p.TransformPoint(v);
        }
        public Vector3 InverseTransformPoint(Vector3 v)
        {
            if ((object)p != null) v = p.InverseTransformPoint(v);
            return Divide(Quaternion.Inverse(lr.Normal) * (v - lp), ls);
        }
        static Vector3 Divide(Vector3 v, Vector3 s) =>
            new Vector3(s.x == 0 ? 0 : v.x / s.x, s.y == 0 ? 0 : v.y / s.y, s.z == 0 ? 0 : v.z / s.z);

        public Transform parent { get => p; set => SetParent(value, true); }
        public void SetParent(Transform parent) => SetParent(parent, true);
        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (ReferenceEquals(parent, p)) return;
            Vector3 wp = position, ws = lossyScale;
            Quaternion wr = rotation;
            bool was = go.activeInHierarchy;
            if ((object)p != null) p.children.Remove(this); else PlayerLoop.roots.Remove(go);
            p = parent;
            if ((object)p != null) p.children.Add(this); else if (go.inScene) PlayerLoop.roots.Add(go);
            if (worldPositionStays)
            {
                position = wp;
                rotation = wr;
                ls = (object)p == null ? ws : Divide(ws, p.lossyScale);
            }
            PlayerLoop.ActivationChanged(go, was);
        }
        public Transform root { get { var t = this; while ((object)t.p != null) t = t.p; return t; } }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        /// <summary>
        /// Unity's Find returns null for a name it lacks, but here a Transform on placeholder
        /// content makes the missing child, and each missing step of a slash path, as a new
        /// placeholder.
        /// </summary>
        public Transform Find(string name) => Seek(name, go.isPlaceholder);
        public Transform FindChild(string name) => Find(name);
        internal Transform Seek(string path, bool create)
        {
            var t = this;
            foreach (var part in path.Split('/'))
            {
                var found = t.children.Find(c => c.go.name == part);
                if ((object)found == null)
                {
                    if (!create || !t.go.isPlaceholder) return null;
                    found = Placeholders.Child(t, part);
                }
                t = found;
            }
            return t;
        }
        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
    }
}
