// Stand-in for Unity's rendering objects. Nothing is drawn: materials, textures and meshes only
// keep the values that scripts set and read.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Any name gives a shader here, made on first request and reused after that; Unity's
    /// Shader.Find returns null for a name it does not know.
    /// </summary>
    public class Shader : Object
    {
        static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();

        public static Shader Find(string name)
        {
            if (!shaders.ContainsKey(name)) shaders[name] = new Shader { name = name };
            return shaders[name];
        }
    }

    public class Texture : Object
    {
        public int width { get; set; }
        public int height { get; set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        readonly Dictionary<string, Vector2> scales = new Dictionary<string, Vector2>();
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

        public Material(Shader shader) { this.shader = shader; name = string.Empty; }

        public Material(Material source)
        {
            name = source.name;
            shader = source.shader;
            colors = new Dictionary<string, Color>(source.colors);
            floats = new Dictionary<string, float>(source.floats);
            textures = new Dictionary<string, Texture>(source.textures);
            scales = new Dictionary<string, Vector2>(source.scales);
            offsets = new Dictionary<string, Vector2>(source.offsets);
        }

        public Shader shader { get; set; }

        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }

        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }

        public Color GetColor(string name) { return colors.TryGetValue(name, out Color c) ? c : new Color(0, 0, 0, 0); }

        public void SetColor(string name, Color value) { colors[name] = value; }

        public float GetFloat(string name) { return floats.TryGetValue(name, out float f) ? f : 0f; }

        public void SetFloat(string name, float value) { floats[name] = value; }

        public Texture GetTexture(string name) { return textures.TryGetValue(name, out Texture t) ? t : null; }

        public void SetTexture(string name, Texture value) { textures[name] = value; }

        public Vector2 GetTextureScale(string name) { return scales.TryGetValue(name, out Vector2 v) ? v : new Vector2(1, 1); }

        public void SetTextureScale(string name, Vector2 value) { scales[name] = value; }

        public Vector2 GetTextureOffset(string name) { return offsets.TryGetValue(name, out Vector2 v) ? v : new Vector2(0, 0); }

        public void SetTextureOffset(string name, Vector2 value) { offsets[name] = value; }
    }

    /// <summary>
    /// As in Unity, reading material or materials gives the renderer its own copies of the shared
    /// materials it holds, and materials returns a copy of the array.
    /// </summary>
    public class Renderer : Component
    {
        Material[] shared = new Material[0];
        HashSet<Material> own = new HashSet<Material>();

        public bool enabled { get; set; } = true;

        public Material[] sharedMaterials
        {
            get { return (Material[])shared.Clone(); }
            set { shared = (Material[])value.Clone(); }
        }

        public Material sharedMaterial
        {
            get { return shared.Length > 0 ? shared[0] : null; }
            set
            {
                if (shared.Length == 0) shared = new Material[1];
                shared[0] = value;
            }
        }

        public Material[] materials
        {
            get
            {
                for (int i = 0; i < shared.Length; i++)
                {
                    if (shared[i] != null && !own.Contains(shared[i]))
                    {
                        shared[i] = new Material(shared[i]) { name = shared[i].name + " (Instance)" };
                        own.Add(shared[i]);
                    }
                }
                return sharedMaterials;
            }
            set { sharedMaterials = value; }
        }

        public Material material
        {
            get { return shared.Length > 0 ? materials[0] : null; }
            set { sharedMaterial = value; }
        }

        internal override Component Clone(GameObject owner)
        {
            Renderer copy = (Renderer)base.Clone(owner);
            copy.shared = (Material[])shared.Clone();
            copy.own = new HashSet<Material>();
            return copy;
        }
    }

    public class MeshRenderer : Renderer { }

    public class ParticleSystemRenderer : Renderer { }

    public class ParticleSystem : Component { }

    public class Mesh : Object
    {
        Vector3[] vertexArray = new Vector3[0];
        Vector2[] uvArray = new Vector2[0];
        Vector2[] uv2Array = new Vector2[0];
        List<int[]> submeshes = new List<int[]> { new int[0] };

        // Like Unity's, these hand out and take copies of the arrays.
        public Vector3[] vertices { get { return (Vector3[])vertexArray.Clone(); } set { vertexArray = (Vector3[])value.Clone(); } }
        public Vector2[] uv { get { return (Vector2[])uvArray.Clone(); } set { uvArray = (Vector2[])value.Clone(); } }
        public Vector2[] uv2 { get { return (Vector2[])uv2Array.Clone(); } set { uv2Array = (Vector2[])value.Clone(); } }

        public int subMeshCount
        {
            get { return submeshes.Count; }
            set
            {
                while (submeshes.Count < value) submeshes.Add(new int[0]);
                submeshes.RemoveRange(value, submeshes.Count - value);
            }
        }

        public int[] triangles
        {
            // Only submesh 0's indices come back here, whereas Unity's triangles holds the
            // triangles of every submesh in turn.
            get { return GetTriangles(0); }
            set { submeshes = new List<int[]> { (int[])value.Clone() }; }
        }

        public int[] GetTriangles(int submesh) { return (int[])submeshes[submesh].Clone(); }

        public void SetTriangles(int[] triangles, int submesh) { submeshes[submesh] = (int[])triangles.Clone(); }

        internal Mesh Copy()
        {
            Mesh copy = (Mesh)MemberwiseClone();
            copy.submeshes = new List<int[]>(submeshes);
            return copy;
        }
    }

    public class MeshFilter : Component
    {
        bool ownMesh;

        public Mesh sharedMesh { get; set; }

        /// <summary>The first read gives this filter its own copy of the shared mesh, as Unity does.</summary>
        public Mesh mesh
        {
            get
            {
                if (!ownMesh && sharedMesh != null)
                {
                    sharedMesh = sharedMesh.Copy();
                    ownMesh = true;
                }
                return sharedMesh;
            }
            set
            {
                sharedMesh = value;
                ownMesh = true;
            }
        }
    }
}
