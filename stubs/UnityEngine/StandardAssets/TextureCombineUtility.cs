// Stand-in for the texture-atlas helper that comes with the mesh combiner: packs the materials'
// main textures side by side in rows into one atlas and gives each texture's place within 0..1.
// The atlas only has a size: the stand-in engine keeps no pixels.
using System.Collections.Generic;
using UnityEngine;

public class TextureCombineUtility
{
    public struct TexturePosition
    {
        public Texture2D[] textures;
        public Rect position;
    }

    public static Material combine(Material[] combines, out TexturePosition[] texturePositions, TextureAtlasInfo atlasInfo)
    {
        List<Texture2D> textures = new List<Texture2D>();
        foreach (Material material in combines)
        {
            Texture2D texture = material.mainTexture as Texture2D;
            if (texture != null && !textures.Contains(texture)) textures.Add(texture);
        }
        texturePositions = null;
        if (textures.Count == 0) return null;

        int padding = atlasInfo.padding;
        int x = 0, y = 0, rowHeight = 0, width = 0;
        int[] xs = new int[textures.Count], ys = new int[textures.Count];
        for (int i = 0; i < textures.Count; i++)
        {
            if (x > 0 && x + textures[i].width > atlasInfo.maxAtlasSize)
            {
                x = 0;
                y += rowHeight + padding;
                rowHeight = 0;
            }
            xs[i] = x;
            ys[i] = y;
            x += textures[i].width + padding;
            rowHeight = System.Math.Max(rowHeight, textures[i].height);
            width = System.Math.Max(width, x - padding);
        }
        int height = y + rowHeight;

        texturePositions = new TexturePosition[textures.Count];
        for (int i = 0; i < textures.Count; i++)
        {
            texturePositions[i].textures = new[] { textures[i] };
            texturePositions[i].position = new Rect((float)xs[i] / width, (float)ys[i] / height, (float)textures[i].width / width, (float)textures[i].height / height);
        }
        Material atlasMaterial = new Material(combines[0]) { name = "Atlas Material" };
        atlasMaterial.mainTexture = new Texture2D(width, height) { name = "Atlas" };
        return atlasMaterial;
    }
}
