// Stand-in for the NGUI widgets that the game's screens use. Nothing is drawn: each keeps the
// values that scripts set and read.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public int width;
    public Color color = Color.white;
}

public class UILabel : UIWidget
{
    public string text = string.Empty;
}

public class UISprite : UIWidget
{
}

public class UISlider : MonoBehaviour
{
    float mValue = 1f;

    /// <summary>When above 1, the value snaps to that many evenly spaced steps.</summary>
    public int numberOfSteps;

    /// <summary>The slider's fraction, kept within 0..1.</summary>
    public float value
    {
        get { return numberOfSteps > 1 ? Mathf.Round(mValue * (numberOfSteps - 1)) / (numberOfSteps - 1) : mValue; }
        set { mValue = Mathf.Clamp(value, 0f, 1f); }
    }
}
