// Stand-in of the Unity engine: renderers, meshes, materials, shaders, textures and cameras; they draw nothing and hold what is set.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum TextureFormat { ARGB32, RGB24 }
    public enum RenderTextureFormat { ARGB32, Default }

    public class Renderer : Component
    {
        public Material material { get; set; } = new Material((Shader)null);
        /// <summary>
        /// In Unity, reading material gives the renderer its own copy of sharedMaterial. Here both
        /// properties are one and the same object, so a change made through material also shows
        /// through sharedMaterial and on any renderer sharing it.
        /// </summary>
        public Material sharedMaterial { get { return material; } set { material = value; } }
        /// <summary>
        /// Unity sets isVisible when any camera sees the renderer. Here it only follows whether the
        /// GameObject is active in the hierarchy.
        /// </summary>
        public bool isVisible { get { return gameObject.activeInHierarchy; } }
    }

    public class MeshRenderer : Renderer { }

    /// <summary>No bones move: a baked mesh is a copy of the shared mesh.</summary>
    public class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh { get; set; }

        public void BakeMesh(Mesh mesh)
        {
            Mesh src = sharedMesh;
            if (mesh == null) return;
            if (src == null) { mesh.Clear(); return; }
            mesh.vertices = (Vector3[])src.vertices.Clone();
            mesh.uv = (Vector2[])src.uv.Clone();
            mesh.triangles = (int[])src.triangles.Clone();
            mesh.colors = (Color[])src.colors.Clone();
            mesh.bounds = src.bounds;
        }
    }

    public sealed class MeshFilter : Component
    {
        Mesh m_Mesh;

        /// <summary>As the engine's: reading the mesh of a filter that has none gives it a new empty mesh.</summary>
        public Mesh mesh { get { return m_Mesh ?? (m_Mesh = new Mesh()); } set { m_Mesh = value; } }
    }

    public sealed class Mesh : Object
    {
        public Vector3[] vertices { get; set; } = new Vector3[0];
        public Vector2[] uv { get; set; } = new Vector2[0];
        public int[] triangles { get; set; } = new int[0];
        public Color[] colors { get; set; } = new Color[0];
        public Bounds bounds { get; set; }
        public int vertexCount { get { return vertices.Length; } }

        public void Clear() { vertices = new Vector3[0]; uv = new Vector2[0]; triangles = new int[0]; colors = new Color[0]; }

        public void MarkDynamic() { }
    }

    public sealed class Shader : Object
    {
        /// <summary>
        /// Unity's Shader.Find gives null for a name it does not know. This stub always returns a
        /// new Shader carrying the requested name.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    /// <summary>Keeps the shader and the properties the code sets.</summary>
    public class Material : Object
    {
        readonly Dictionary<string, object> m_Props = new Dictionary<string, object>();

        public Material(Shader shader) { this.shader = shader; }

        public Shader shader { get; set; }
        public Texture mainTexture { get { return Get<Texture>("_MainTex", null); } set { SetTexture("_MainTex", value); } }
        public Vector2 mainTextureScale { get { return Get("_MainTex.scale", Vector2.one); } set { SetTextureScale("_MainTex", value); } }
        public Vector2 mainTextureOffset { get { return Get("_MainTex.offset", Vector2.zero); } set { SetTextureOffset("_MainTex", value); } }

        T Get<T>(string key, T fallback) { return m_Props.TryGetValue(key, out object v) && v is T t ? t : fallback; }

        public void SetColor(string name, Color value) { m_Props[name] = value; }
        public Color GetColor(string name) { return Get(name, Color.white); }
        public void SetFloat(string name, float value) { m_Props[name] = value; }
        public void SetTexture(string name, Texture value) { m_Props[name] = value; }
        public void SetVector(string name, Vector4 value) { m_Props[name] = value; }
        public void SetTextureScale(string name, Vector2 value) { m_Props[name + ".scale"] = value; }
        public void SetTextureOffset(string name, Vector2 value) { m_Props[name + ".offset"] = value; }
    }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    /// <summary>Holds its size and pixels; encoded images are not decoded (a PNG header's size is read); a plain PPM
    /// ("P3": width, height, the largest value, then r g b per pixel from the top row down) is read with its pixels.</summary>
    public sealed class Texture2D : Texture
    {
        static Texture2D s_White;
        Color[] m_Pixels;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.ARGB32, false) { }

        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
        {
            this.width = width; this.height = height;
            m_Pixels = new Color[Math.Max(0, width * height)];
        }

        public static Texture2D whiteTexture
        {
            get
            {
                if (s_White == null)
                {
                    s_White = new Texture2D(4, 4) { name = "white" };
                    for (int i = 0; i < s_White.m_Pixels.Length; i++) s_White.m_Pixels[i] = Color.white;
                }
                return s_White;
            }
        }

        public bool LoadImage(byte[] data)
        {
            if (data == null) return false;
            if (data.Length >= 24 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
            {
                width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
                height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
                m_Pixels = new Color[width * height];
            }
            else if (data.Length >= 2 && data[0] == 'P' && data[1] == '3')
            {
                string[] words = System.Text.Encoding.ASCII.GetString(data).Split('\n')
                    .Select(l => l.Split('#')[0]).SelectMany(l => l.Split(new[] { ' ', '\t', '\r' }, StringSplitOptions.RemoveEmptyEntries)).Skip(1).ToArray();
                int[] v = words.Select(int.Parse).ToArray();
                width = v[0]; height = v[1];
                float max = v[2];
                m_Pixels = new Color[width * height];
                for (int i = 0; i < width * height; i++)
                    m_Pixels[(height - 1 - i / width) * width + i % width] = new Color(v[3 + 3 * i] / max, v[4 + 3 * i] / max, v[5 + 3 * i] / max, 1f);
            }
            // Data that is neither a PNG header nor a P3 image still gives true and leaves the
            // size and pixels as they were. Unity's LoadImage gives false for data it cannot
            // decode.
            return true;
        }

        /// <summary>
        /// Coordinates outside the texture give transparent black here. Unity clamps or repeats
        /// them according to the texture's wrap mode.
        /// </summary>
        public Color GetPixel(int x, int y) { return x >= 0 && y >= 0 && x < width && y < height ? m_Pixels[y * width + x] : new Color(0, 0, 0, 0); }
        /// <summary>
        /// Nothing is copied, so the pixels keep their old values. Unity reads them from the active
        /// render target.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY) { }
        public void Apply() { }
    }

    public sealed class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format) { this.width = width; this.height = height; }
        public void Release() { }
    }

    public struct LayerMask
    {
        int m_Mask;
        public static implicit operator int(LayerMask mask) { return mask.m_Mask; }
        public static implicit operator LayerMask(int intVal) { return new LayerMask { m_Mask = intVal }; }

        static readonly List<string> s_Names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };

        /// <summary>Layer names are handed out on first use, so the same name always gives the same layer.</summary>
        public static int NameToLayer(string layerName)
        {
            int i = s_Names.IndexOf(layerName);
            if (i >= 0) return i;
            if (s_Names.Count >= 32) return -1;
            // Unity gives -1 for a name that is not a layer defined in the project. Here an
            // unknown name takes the next index, so with the six starting names the first new one
            // gets 6. Only once all 32 indices are taken does the call give -1.
            s_Names.Add(layerName);
            return s_Names.Count - 1;
        }
    }

    /// <summary>
    /// A perspective camera. Camera.main is the first active one tagged MainCamera, an enabled one before a disabled
    /// one: nothing renders here, and a scene's own scripts, which are not written, would switch its camera back on.
    /// </summary>
    public sealed class Camera : Behaviour
    {
        static readonly List<Camera> s_Cameras = new List<Camera>();

        public Camera() { s_Cameras.Add(this); }

        internal static void ResetCameras() { s_Cameras.Clear(); }

        public static Camera main
        {
            get
            {
                var tagged = s_Cameras.Where(c => c && c.gameObject.m_InScene && c.gameObject.activeInHierarchy && c.tag == "MainCamera");
                return tagged.FirstOrDefault(c => c.enabled) ?? tagged.FirstOrDefault();
            }
        }

        public float fieldOfView { get; set; } = 60f;
        public int cullingMask { get; set; } = -1;
        public RenderTexture targetTexture { get; set; }
        public float aspect { get { return Screen.height == 0 ? 1f : (float)Screen.width / Screen.height; } }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            float t = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            float z = Math.Abs(l.z) < 1e-6f ? 1e-6f : l.z;
            return new Vector3((l.x / (z * t * aspect) * 0.5f + 0.5f) * Screen.width, (l.y / (z * t) * 0.5f + 0.5f) * Screen.height, l.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 s)
        {
            float t = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            float vx = s.x / Screen.width, vy = s.y / Screen.height;
            var l = new Vector3((vx - 0.5f) * 2f * s.z * t * aspect, (vy - 0.5f) * 2f * s.z * t, s.z);
            return transform.position + transform.rotation * l;
        }
    }

    /// <summary>Nothing is drawn: a blit copies no pixels.</summary>
    public static class Graphics
    {
        public static void Blit(Texture source, RenderTexture dest) { }
        public static void Blit(Texture source, RenderTexture dest, Material mat) { }
    }

    public static class RenderSettings
    {
        public static bool fog { get; set; }
    }
}
