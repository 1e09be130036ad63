// Stand-in for the atlas settings of the texture-atlas helper: only those that combine reads.
[System.Serializable]
public class TextureAtlasInfo
{
    public int maxAtlasSize = 2048;
    public int padding = 0;
}
