// Stand-in for the Unity engine: colliders, Rigidbody and Physics.RaycastAll. Box colliders are hit
// by their world box (centre and size scaled by the object's transform); there is no simulation.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;

        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }

        public Vector3 size { get; set; } = Vector3.one;

        public override Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                Vector3 sz = Vector3.Scale(size, s);
                return new Bounds(transform.TransformPoint(center), new Vector3(Mathf.Abs(sz.x), Mathf.Abs(sz.y), Mathf.Abs(sz.z)));
            }
        }
    }

    public class MeshCollider : Collider
    {
        public Mesh sharedMesh { get; set; }
    }

    public class Rigidbody : Component
    {
        public Vector3 inertiaTensor { get; set; } = Vector3.one;
    }

    public static class Physics
    {
        // Every enabled collider of an active object whose box the ray enters within maxDistance.
        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance)
        {
            List<RaycastHit> hits = new List<RaycastHit>();
            foreach (Object o in Engine.SceneObjects(typeof(Collider)))
            {
                Collider c = (Collider)o;
                float d;
                if (c.enabled && c.bounds.IntersectRay(ray, out d) && d <= maxDistance)
                    hits.Add(new RaycastHit { m_Collider = c, m_Distance = d });
            }
            return hits.ToArray();
        }
    }

    // Layer names: the engine's built-in ones, then each other name the code asks for gets the next
    // free user layer (8..31), as if the project's tag manager listed it.
    public struct LayerMask
    {
        static readonly List<string> s_Layers = new List<string>
        {
            "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", null, null
        };

        public static int NameToLayer(string layerName)
        {
            int i = s_Layers.IndexOf(layerName);
            if (i >= 0) return i;
            if (s_Layers.Count >= 32 || string.IsNullOrEmpty(layerName)) return -1;
            s_Layers.Add(layerName);
            return s_Layers.Count - 1;
        }
    }
}
