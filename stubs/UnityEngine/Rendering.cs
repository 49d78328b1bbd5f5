// Stand-in for the Unity engine: cameras (projection between world and screen), renderers, meshes,
// particle systems, materials and shaders. Nothing is drawn; the objects keep what is set on them.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        // The first enabled camera tagged "MainCamera" in the scene.
        public static Camera main
        {
            get
            {
                foreach (Object o in Engine.SceneObjects(typeof(Camera)))
                    if (((Camera)o).enabled && ((Camera)o).CompareTag("MainCamera")) return (Camera)o;
                return null;
            }
        }

        public float depth { get; set; }

        // A perspective camera of Unity's default field of view and near plane.
        const float FIELD_OF_VIEW = 60f, NEAR_CLIP_PLANE = 0.3f;

        public RenderTexture targetTexture { get; set; }

        public int pixelWidth { get { return targetTexture != null ? targetTexture.width : Screen.width; } }

        public int pixelHeight { get { return targetTexture != null ? targetTexture.height : Screen.height; } }

        /// <summary>
        /// Render has an empty body and draws nothing, unlike Unity, which renders the camera's
        /// view.
        /// </summary>
        public void Render() { }

        // Half the view's height and width at distance z in front of the camera.
        Vector2 HalfExtents(float z)
        {
            float h = Mathf.Abs(z) * (float)System.Math.Tan(FIELD_OF_VIEW * 0.5f * Mathf.Deg2Rad);
            return new Vector2(h * pixelWidth / Mathf.Max(1, pixelHeight), h);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Transform t = transform;
            Vector3 local = Quaternion.Inverse(t.rotation) * (position - t.position);
            Vector2 half = HalfExtents(local.z);
            return new Vector3((local.x / half.x + 1f) * 0.5f * pixelWidth, (local.y / half.y + 1f) * 0.5f * pixelHeight, local.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector2 half = HalfExtents(position.z);
            Vector3 local = new Vector3((position.x / pixelWidth * 2f - 1f) * half.x, (position.y / pixelHeight * 2f - 1f) * half.y, position.z);
            return transform.position + transform.rotation * local;
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 p = WorldToScreenPoint(position);
            return new Vector3(p.x / pixelWidth, p.y / pixelHeight, p.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            return ScreenToWorldPoint(new Vector3(position.x * pixelWidth, position.y * pixelHeight, position.z));
        }

        public Ray ViewportPointToRay(Vector3 position)
        {
            Vector3 screen = new Vector3(position.x * pixelWidth, position.y * pixelHeight, NEAR_CLIP_PLANE);
            Vector3 near = ScreenToWorldPoint(screen);
            screen.z = NEAR_CLIP_PLANE + 1f;
            return new Ray(near, ScreenToWorldPoint(screen) - near);
        }
    }

    public class Renderer : Component
    {
        Material m_Material;

        public bool enabled { get; set; } = true;

        // Like the engine, reading material gives this renderer its own copy of the shared one.
        public Material material
        {
            // The first read makes a new blank Material, not a copy of a shared one as Unity does;
            // after that, each read returns that same object.
            get { if (m_Material == null) m_Material = new Material(); return m_Material; }
            set { m_Material = value; }
        }
    }

    public class MeshRenderer : Renderer { }

    public class MeshFilter : Component
    {
        [SerializeField] Mesh m_Mesh;

        public Mesh sharedMesh { get { return m_Mesh; } set { m_Mesh = value; } }
    }

    public class Mesh : Object
    {
        public Vector3[] vertices { get; set; } = new Vector3[0];
        public Vector2[] uv { get; set; } = new Vector2[0];
        public Color32[] colors32 { get; set; } = new Color32[0];
        public int[] triangles { get; set; } = new int[0];
        public Bounds bounds { get; set; }

        public void RecalculateBounds()
        {
            if (vertices.Length == 0) { bounds = new Bounds(); return; }
            Bounds b = new Bounds(vertices[0], Vector3.zero);
            foreach (Vector3 v in vertices) b.Encapsulate(v);
            bounds = b;
        }

        /// <summary>
        /// Both methods have empty bodies in this stub; Unity's versions recompute the normals and
        /// reorder the mesh data.
        /// </summary>
        public void RecalculateNormals() { }

        public void Optimize() { }
    }

    public class ParticleSystem : Component
    {
        public float duration { get; set; } = 5f;

        public float startDelay { get; set; }

        /// <summary>
        /// isStopped is always true in this stub, whatever the system is doing; Unity reports the
        /// system's actual state.
        /// </summary>
        public bool isStopped { get { return true; } }
    }

    public class Material : Object
    {
        readonly Dictionary<string, Texture> m_Textures = new Dictionary<string, Texture>();

        public Material() { }

        public Material(Shader shader) { this.shader = shader; }

        public Shader shader { get; set; }

        public Texture mainTexture { get { Texture t; m_Textures.TryGetValue("_MainTex", out t); return t; } set { SetTexture("_MainTex", value); } }

        public void SetTexture(string propertyName, Texture texture) { m_Textures[propertyName] = texture; }

        public int renderQueue { get; set; } = 2000;
    }

    public class Shader : Object
    {
        static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();

        public static Shader Find(string name)
        {
            Shader s;
            // An unknown name makes and caches a new Shader here; Unity's Shader.Find returns null
            // when no shader of that name exists.
            if (!s_Shaders.TryGetValue(name, out s)) s_Shaders[name] = s = new Shader { name = name };
            return s;
        }
    }
}
