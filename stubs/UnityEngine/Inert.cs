// Unity engine stand-in: inert rendering, audio, animation, camera and physics types that keep the values code sets.
using System;

namespace UnityEngine
{
    public class UnityException : Exception
    {
    }

    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D() { }
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class Material : Object
    {
        public Texture mainTexture;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
    }

    public class Animation : Behaviour
    {
        // No clips exist in this build, so nothing plays: Play answers false and isPlaying stays false, as Unity does for a clip-less Animation.
        public bool isPlaying => false;
        public bool Play() => false;
        public void Rewind() { }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 1f;
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float half = Screen.height / 2f, unit = orthographicSize / half;
            return transform.TransformPoint(new Vector3((position.x - Screen.width / 2f) * unit, (position.y - half) * unit, position.z));
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
    }
}

namespace UnityEngine.UI
{
    // The namespace of Unity's UI package; code imports it without using any of its types.
    static class Namespace { }
}
