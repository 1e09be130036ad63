/*
 * Checks the mesh-combining script on the two-crate hierarchy that Scene.MeshParent builds. One
 * Host.Frame runs Start, which destroys the parent and leaves a combined object with one mesh
 * child in its place. The tests read that child's vertices, triangles and uvs against the atlas
 * built from the crates' textures, including crates with several submeshes or no texture.
 */
using UnityEngine;
using Xunit;

public class MeshCombineTests
{
    [Fact]
    public void StartReplacesTheChildrenWithOneAtlasedMeshInTheParentsPlace()
    {
        GameObject parent = Scene.MeshParent();
        Mesh shared = parent.transform.GetChild(1).GetComponent<MeshFilter>().sharedMesh;
        shared.uv2 = new[] { new Vector2(0.2f, 0.4f), new Vector2(0.6f, 0.4f), new Vector2(0.2f, 0.8f), new Vector2(0, 0) };

        Host.Frame();

        // The destroyed parent compares equal to null, as a destroyed Object does.
        Assert.True(parent == null);
        GameObject combined = GameObject.Find("Combined Crates Diffuse (UnityEngine.Shader) Mesh Parent");
        Assert.Equal(new Vector3(10, 0, 0), combined.transform.position);
        Assert.Equal(1, combined.transform.childCount);
        Transform child = combined.transform.GetChild(0);
        Assert.Equal("Combined Crates Mesh", child.name);
        Mesh mesh = child.GetComponent<MeshFilter>().sharedMesh;
        // Two four-vertex crates give 8 vertices, and 12 indices make two triangles a crate.
        Assert.Equal(8, mesh.vertices.Length);
        Assert.Equal(new Vector3(3, 1, 0), mesh.vertices[6]);
        Assert.Equal(12, mesh.triangles.Length);
        // 6 is a local index 2 of the second crate moved up by the first crate's 4 vertices.
        Assert.Equal(6, mesh.triangles[8]);

        Material material = child.GetComponent<Renderer>().sharedMaterial;
        // A 128 by 64 atlas means the two textures sit side by side in one row, each taking half
        // the width.
        Assert.Equal(128, material.mainTexture.width);
        Assert.Equal(64, material.mainTexture.height);
        // Wood takes the atlas's left half and Metal its right half.
        Assert.Equal(0.5f, mesh.uv[2].x);
        Assert.Equal(1f, mesh.uv[2].y);
        Assert.Equal(0.5f, mesh.uv[4].x);
        Assert.Equal(1f, mesh.uv[6].x);
        // uv2 is mapped into Metal's half once, like uv.
        Assert.Equal(new Vector2(0.6f, 0.4f), mesh.uv2[4]);
        Assert.Equal(new Vector2(0.8f, 0.4f), mesh.uv2[5]);
        // The shared mesh asset keeps its own uvs.
        Assert.Equal(1f, shared.uv[2].x);
    }

    [Fact]
    public void EachMaterialOfAChildIsMappedIntoItsOwnSlotOnceAndOneWithoutATextureTakesTheFirst()
    {
        GameObject parent = Scene.MeshParent();
        parent.name = "Painted Crates";
        Renderer wood = parent.transform.GetChild(0).GetComponent<Renderer>();
        Renderer metal = parent.transform.GetChild(1).GetComponent<Renderer>();
        Mesh mesh = wood.GetComponent<MeshFilter>().sharedMesh;
        // The wood crate's mesh becomes two one-triangle submeshes, the second drawn with Metal's
        // material.
        mesh.subMeshCount = 2;
        mesh.SetTriangles(new[] { 0, 1, 2 }, 0);
        mesh.SetTriangles(new[] { 0, 2, 3 }, 1);
        wood.sharedMaterials = new[] { wood.sharedMaterial, metal.sharedMaterial };
        metal.sharedMaterial = new Material(Shader.Find("Diffuse")) { name = "Bare" };

        Host.Frame();

        // The parent's new name shows up in the combined object's name.
        Mesh combined = GameObject.Find("Combined Painted Crates Diffuse (UnityEngine.Shader) Mesh Parent").transform.GetChild(0).GetComponent<MeshFilter>().sharedMesh;
        // The wood crate's first submesh in Wood's half, its second in Metal's half, and the bare
        // crate in the first slot, Wood's.
        Assert.Equal(new Vector2(0.5f, 1f), combined.uv[2]);
        Assert.Equal(new Vector2(1f, 1f), combined.uv[6]);
        // Each submesh instance adds all four vertices, so vertex 2 of the three instances lands
        // at 2, 6 and 10.
        Assert.Equal(new Vector2(0.5f, 1f), combined.uv[10]);
    }
}
