// Stand-in for Unity's standard-asset mesh combiner: merges mesh instances into as few meshes as
// 16-bit indices allow, with each instance's vertices moved by its transform.
using System.Collections.Generic;
using UnityEngine;

public class MeshCombineUtility
{
    public const int MaxVertices = 65000;

    public struct MeshInstance
    {
        public Mesh mesh;
        public int subMeshIndex;
        public Matrix4x4 transform;
    }

    public static Mesh[] Combine(MeshInstance[] combines)
    {
        List<Mesh> result = new List<Mesh>();
        List<Vector3> vertices = new List<Vector3>();
        List<Vector2> uv = new List<Vector2>();
        List<Vector2> uv2 = new List<Vector2>();
        List<int> triangles = new List<int>();
        foreach (MeshInstance combine in combines)
        {
            Vector3[] meshVertices = combine.mesh.vertices;
            if (vertices.Count > 0 && vertices.Count + meshVertices.Length > MaxVertices)
            {
                result.Add(Build(vertices, uv, uv2, triangles));
            }
            int offset = vertices.Count;
            foreach (Vector3 v in meshVertices) vertices.Add(combine.transform.MultiplyPoint3x4(v));
            uv.AddRange(Channel(combine.mesh.uv, meshVertices.Length));
            uv2.AddRange(Channel(combine.mesh.uv2, meshVertices.Length));
            foreach (int index in combine.mesh.GetTriangles(combine.subMeshIndex)) triangles.Add(index + offset);
        }
        if (vertices.Count > 0) result.Add(Build(vertices, uv, uv2, triangles));
        return result.ToArray();
    }

    // A mesh without this channel gets zeros, so the channels stay in step with the vertices.
    static Vector2[] Channel(Vector2[] values, int count)
    {
        return values.Length == count ? values : new Vector2[count];
    }

    static Mesh Build(List<Vector3> vertices, List<Vector2> uv, List<Vector2> uv2, List<int> triangles)
    {
        Mesh mesh = new Mesh { name = "Combined Mesh" };
        mesh.vertices = vertices.ToArray();
        mesh.uv = uv.ToArray();
        mesh.uv2 = uv2.ToArray();
        mesh.triangles = triangles.ToArray();
        vertices.Clear();
        uv.Clear();
        uv2.Clear();
        triangles.Clear();
        return mesh;
    }
}
