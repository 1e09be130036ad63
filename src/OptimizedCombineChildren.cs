/*
 * Merges the meshes of enabled child renderers into new objects, one parent per shader, each using
 * a single atlas material. Start first groups mesh instances by shader text and then by material.
 * For every material after a renderer's first, it makes a copy of the mesh. For each shader group
 * it builds the atlas, remaps uv and uv2 into each material's slot, combines the instances and
 * parents the results under a new object placed at this transform. Groups for which the atlas call
 * returns no positions produce no objects. Finally it destroys the source meshes, the copies and
 * this object.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[AddComponentMenu("Mesh/Optimized Combine Children")]
public class OptimizedCombineChildren : MonoBehaviour
{
    public TextureAtlasInfo textureAtlasProperties;

    /// <summary>Combine all children meshes.</summary>
    private void Start()
    {
        MeshFilter[] filters = GetComponentsInChildren<MeshFilter>();

        Matrix4x4 worldToLocal = transform.worldToLocalMatrix;

        // The outer key is the shader's ToString text and the inner key is the material, so all
        // materials that share a shader end up in one atlas and under one parent object.
        Dictionary<string, Dictionary<Material, List<MeshCombineUtility.MeshInstance>>> combineInstances = new Dictionary<string, Dictionary<Material, List<MeshCombineUtility.MeshInstance>>>();
        List<Mesh> meshCopies = new List<Mesh>();

        for (int i = 0; i < filters.Length; i++)
        {
            Renderer curRenderer = filters[i].GetComponent<Renderer>();
            MeshCombineUtility.MeshInstance instance = new MeshCombineUtility.MeshInstance();
            instance.mesh = filters[i].mesh;

            if (curRenderer != null && curRenderer.enabled && instance.mesh != null)
            {
                // Maps the child's vertices from its own space into this object's local space,
                // which is the space of the combined mesh.
                instance.transform = worldToLocal * filters[i].transform.localToWorldMatrix;

                Material[] materials = curRenderer.sharedMaterials;
                for (int m = 0; m < materials.Length; m++)
                {
                    // The index is clamped so that extra materials reuse the last submesh: for
                    // example, three materials on two submeshes give the indices 0, 1 and 1.
                    instance.subMeshIndex = Math.Min(m, instance.mesh.subMeshCount - 1);

                    // Each further material takes its own copy of the mesh, so every copy's UVs
                    // are mapped into one atlas slot only.
                    if (m > 0)
                    {
                        instance.mesh = (Mesh)Instantiate(filters[i].mesh);
                        meshCopies.Add(instance.mesh);
                    }

                    if (!combineInstances.ContainsKey(materials[m].shader.ToString()))
                    {
                        combineInstances.Add(materials[m].shader.ToString(), new Dictionary<Material, List<MeshCombineUtility.MeshInstance>>());
                    }

                    if (!combineInstances[materials[m].shader.ToString()].ContainsKey(materials[m]))
                    {
                        combineInstances[materials[m].shader.ToString()].Add(materials[m], new List<MeshCombineUtility.MeshInstance>());
                    }

                    combineInstances[materials[m].shader.ToString()][materials[m]].Add(instance);
                }
            }
        }

        foreach (KeyValuePair<string, Dictionary<Material, List<MeshCombineUtility.MeshInstance>>> combine in combineInstances)
        {
            // Lists this group's materials in dictionary order to pass to the atlas builder.
            Material[] materials = new Material[combine.Value.Keys.Count];
            int ind = 0;
            foreach (KeyValuePair<Material, List<MeshCombineUtility.MeshInstance>> keyValue in combine.Value)
            {
                materials[ind] = keyValue.Key;
                ind++;
            }


            TextureCombineUtility.TexturePosition[] texturePositions;

            // The out array holds one atlas rectangle per packed slot, and when it is null the
            // group is skipped.
            Material combinedMaterial = TextureCombineUtility.combine(materials, out texturePositions, textureAtlasProperties);

            if (texturePositions != null)
            {
                List<MeshCombineUtility.MeshInstance> newInstances = new List<MeshCombineUtility.MeshInstance>();

                foreach (KeyValuePair<Material, List<MeshCombineUtility.MeshInstance>> keyValue in combine.Value)
                {
                    // Falls back to the first atlas slot when the material has no main texture or
                    // no slot's first texture name matches its name.
                    TextureCombineUtility.TexturePosition texturePosition = texturePositions[0];
                    for (int n = 0; n < texturePositions.Length; n++)
                    {
                        if (keyValue.Key.mainTexture != null && keyValue.Key.mainTexture.name == texturePositions[n].textures[0].name)
                        {
                            texturePosition = texturePositions[n];
                            break;
                        }
                    }

                    for (int m = 0; m < keyValue.Value.Count; m++)
                    {
                        // Each UV is scaled by the slot's size and offset by its corner, which
                        // maps the unit square onto the slot: for example, a slot at (0.5, 0) with
                        // width 0.5 moves u 0.2 to 0.6.
                        Vector2[] uvs = keyValue.Value[m].mesh.uv;
                        for (int k = 0; k < uvs.Length; k++)
                        {
                            uvs[k].x = texturePosition.position.x + uvs[k].x * texturePosition.position.width;
                            uvs[k].y = texturePosition.position.y + uvs[k].y * texturePosition.position.height;
                        }

                        // The edited array is assigned back to the mesh, and uv2 then gets the
                        // same mapping; when uv2 is empty, its loop does nothing.
                        keyValue.Value[m].mesh.uv = uvs;
                        uvs = keyValue.Value[m].mesh.uv2;

                        for (int k = 0; k < uvs.Length; k++)
                        {
                            uvs[k].x = texturePosition.position.x + uvs[k].x * texturePosition.position.width;
                            uvs[k].y = texturePosition.position.y + uvs[k].y * texturePosition.position.height;
                        }

                        keyValue.Value[m].mesh.uv2 = uvs;

                        newInstances.Add(keyValue.Value[m]);
                    }
                }

                // The combine call can return several meshes, and each one becomes its own child
                // object that shares the atlas material.
                Mesh[] combinedMeshes = MeshCombineUtility.Combine(newInstances.ToArray());

                // Each shader group gets one parent, named after this object and the shader text,
                // and it takes only this object's position and rotation.
                GameObject parent = new GameObject("Combined " + gameObject.name + " " + combine.Key + " Mesh Parent");

                parent.transform.position = transform.position;
                parent.transform.rotation = transform.rotation;

                for (int m = 0; m < combinedMeshes.Length; m++)
                {
                    GameObject combinedMesh = new GameObject("Combined " + gameObject.name + " Mesh");
                    combinedMesh.transform.parent = parent.transform;
                    // The combined objects keep this object's tag and layer and sit at the
                    // parent's origin with identity rotation and unit scale.
                    combinedMesh.tag = gameObject.tag;
                    combinedMesh.layer = gameObject.layer;

                    combinedMesh.transform.localScale = Vector3.one;
                    combinedMesh.transform.localRotation = Quaternion.identity;
                    combinedMesh.transform.localPosition = Vector3.zero;

                    MeshFilter filter = combinedMesh.AddComponent<MeshFilter>();

                    combinedMesh.AddComponent<MeshRenderer>();
                    combinedMesh.GetComponent<Renderer>().sharedMaterial = combinedMaterial;

                    filter.mesh = combinedMeshes[m];
                }
            }
        }

        // The combined meshes hold their own data, so the children's own meshes and their copies
        // are released too.
        for (int i = 0; i < filters.Length; i++)
        {
            Destroy(filters[i].mesh);
        }
        for (int i = 0; i < meshCopies.Count; i++)
        {
            Destroy(meshCopies[i]);
        }

        // Destroying this object also removes its child objects, which include the original
        // renderers.
        Destroy(gameObject);
    }
}
