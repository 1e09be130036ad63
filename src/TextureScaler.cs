using System.Globalization;
using UnityEngine;

/// <summary>
/// The wrap on a car's paint. A saved wrap reads "texture|scaleX|scaleY|offsetX|offsetY": the
/// wrap texture from Resources, and its tiling and offset on the paint.
/// </summary>
public class TextureScaler : MonoBehaviour {
    public MeshRenderer[] otherRenderers;
    public int materialIndex = 0;

    /// <summary>
    /// The Renderer on this object, there as soon as the component is added, even on a hidden
    /// object, which gets no Awake until it is shown.
    /// </summary>
    public Renderer rend {
        get { return GetComponent<Renderer>(); }
    }

    /// <summary>
    /// Applies the wrap to rend's material at materialIndex and to the first material of each
    /// other renderer that is set. Null or empty data changes nothing.
    /// </summary>
    public void Deserialize(string wrapData) {
        if (string.IsNullOrEmpty(wrapData)) {
            return;
        }
        string[] parts = wrapData.Split('|');
        Texture wrap = Resources.Load(parts[0]) as Texture;
        Vector2 scale = new Vector2(Parse(parts[1]), Parse(parts[2]));
        Vector2 offset = new Vector2(Parse(parts[3]), Parse(parts[4]));
        Apply(rend.materials[materialIndex], wrap, scale, offset);
        if (otherRenderers != null) {
            foreach (MeshRenderer other in otherRenderers) {
                if (other != null) {
                    Apply(other.material, wrap, scale, offset);
                }
            }
        }
    }

    static void Apply(Material material, Texture wrap, Vector2 scale, Vector2 offset) {
        material.SetTexture("_WrapTex", wrap);
        material.SetTextureScale("_WrapTex", scale);
        material.SetTextureOffset("_WrapTex", offset);
    }

    static float Parse(string value) {
        return float.Parse(value, CultureInfo.InvariantCulture);
    }
}
