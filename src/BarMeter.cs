/*
 * Shows a value as a bar: the foreground widget's width becomes the value's fraction of the range
 * between minValue and maxValue, applied to a fixed start width or to the background's width minus
 * 10, and is optionally coloured.
 */
using UnityEngine;

public class BarMeter : MonoBehaviour
{
	public UIWidget foreground;
	public UIWidget background;
	public float minValue;
	public float maxValue = 1f;
	public bool baseWidthOnBackground = false;
	public bool useColors;

	private float foregroundStartWidth = 695F;

	// Use this for initialization
	void Start () {
		if (foreground == null)
		{
			foreground = transform.Find ("Foreground").GetComponent<UIWidget>();
			background = transform.Find ("Background").GetComponent<UIWidget>();

		}
	}

	public void SetValue(float value)
	{
		if (background != null && baseWidthOnBackground) foregroundStartWidth = background.width - 10;
		// InverseLerp clamps to 0..1, so with the default width of 695 and a range of 0..1, a
		// value of 0.5 gives a width of 347.
		float barPercent = Mathf.InverseLerp (minValue, maxValue, value);
		if (useColors)
		{
			// RED TO YELLOW TO GREEEN		
			if (barPercent < 0.7f) foreground.color = Color.red;
			else if (barPercent < 0.85f) foreground.color = Color.yellow;
			else foreground.color = Color.green;
		}
		// Width Approach
		foreground.width = (int)(foregroundStartWidth * barPercent);
		
	}
	
}
