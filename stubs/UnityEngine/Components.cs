// Stand-in for the game engine (UnityEngine), not the engine itself: the components and assets that
// the scripts use. Nothing is rendered or played; each keeps the state that the scripts set and read.
using System;

namespace UnityEngine
{
    public class Texture : Object { }

    public enum TextureFormat { RGB24 = 3 }

    public class Texture2D : Texture
    {
        readonly Color[] pixels;
        public int width { get; private set; }
        public int height { get; private set; }

        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
        }

        // There is no renderer: the screen read here is blank (black).
        public void ReadPixels(Rect source, int destX, int destY)
        {
            for (int y = 0; y < (int)source.height && destY + y < height; y++)
                for (int x = 0; x < (int)source.width && destX + x < width; x++)
                    pixels[(destY + y) * width + destX + x] = new Color(0, 0, 0, 1);
        }

        public void Apply() { }

        // Rows from the bottom up, as in the engine.
        public Color[] GetPixels() { return (Color[])pixels.Clone(); }
    }

    public class Material : Object
    {
        public Texture mainTexture;
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        public Material material = new Material();

        // Each renderer has its own material, copies included.
        internal override void Copied() { material = new Material { mainTexture = material.mainTexture, color = material.color }; }
    }

    public class LineRenderer : Renderer
    {
        Vector3[] points = new Vector3[2];
        public void SetPosition(int index, Vector3 position)
        {
            if (index >= points.Length) Array.Resize(ref points, index + 1);
            points[index] = position;
        }
        public Vector3 GetPosition(int index) { return points[index]; }
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    // A sphere of radius times the largest scale axis.
    public class Collider : Component
    {
        public float radius = 0.5f;
        internal float WorldRadius
        {
            get
            {
                Vector3 s = transform.localScale;
                return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
            }
        }
    }

    public class GUISkin : Object { }

    // Perspective, 60 degrees vertical field of view, aspect from Screen; screen origin bottom-left.
    public class Camera : Component
    {
        public float fieldOfView = 60;

        float HalfHeight(float depth) { return depth * (float)Math.Tan(fieldOfView * Math.PI / 360); }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float h = HalfHeight(p.z), w = h * Screen.width / Screen.height;
            var local = new Vector3((p.x / Screen.width * 2 - 1) * w, (p.y / Screen.height * 2 - 1) * h, p.z);
            return transform.position + transform.rotation * local;
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Quaternion r = transform.rotation;
            Vector3 local = new Quaternion(-r.x, -r.y, -r.z, r.w) * (p - transform.position);
            float h = HalfHeight(local.z), w = h * Screen.width / Screen.height;
            return new Vector3((local.x / w + 1) / 2 * Screen.width, (local.y / h + 1) / 2 * Screen.height, local.z);
        }
    }
}
