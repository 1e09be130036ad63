/*
 * Maps a 0..1 UISlider position onto a tuning value between minRatio and maxRatio, and keeps a
 * formatted label and a fill sprite in step with it. The label shows either that value or a
 * separate display range. The fill width is scaled from the background sprite's width, captured in
 * Start.
 */
using UnityEngine;

public class TuningSlider : MonoBehaviour {

	public string valueAddition = string.Empty;
	public UISlider mySlider;
	public UILabel valueLabel;
	public UISprite fillTexture;
	public UISprite backgroundTexture;
	public UILabel lowerLabel;
	public bool useDisplayMinMax;
	public int roundTo = -1;
	public int roundToSlide = -1;
	public string labelFormat = "0.00";

	public float displayMin;
	public float displayMax;

	public float minRatio = 0.01F;
	public float maxRatio = 6.5F;
	public float step = 0.01F;

	public int numberOfSteps = -1;

	private int fillTextureMax;

	public float range
	{
		get
		{
			return maxRatio - minRatio;
		}
	}
	


	public float Value
	{
		get
		{
			// With the defaults 0.01 and 6.5, a slider at 0.5 gives 0.01 + 6.49 * 0.5 = 3.255; the
			// getter clamps its result, the setter does not clamp.
			return Mathf.Clamp(minRatio + (range * mySlider.value), minRatio, maxRatio);
		}
		set
		{
			mySlider.value = (value - minRatio) / range;
		}
	}



	void Start()
	{
		// numberOfSteps is applied only when set above its -1 default.
		if(numberOfSteps > -1)
		{
			mySlider.numberOfSteps = numberOfSteps;
		}

		fillTextureMax = backgroundTexture.width;

		if(useDisplayMinMax)
		{
			// With displayMin 0, displayMax 10 and the slider at 0.5, the label shows 5.
			float displayValue = (Mathf.Abs(displayMin - displayMax) * mySlider.value) + displayMin;

			// Only the exact format 0.000 gets three-decimal rounding; any other format rounds to
			// two places.
			if(labelFormat == "0.000")
			{
				valueLabel.text = (Utility.Round(displayValue, 3)).ToString(labelFormat);
			}
			else
			{
				valueLabel.text = (Utility.Round(displayValue, 2)).ToString(labelFormat);
			}
		}
		else
		{
			if(labelFormat == "0.000")
			{
				valueLabel.text = (Utility.Round(Value, 3)).ToString(labelFormat);
			}
			else
			{
				valueLabel.text = (Utility.Round(Value, 2)).ToString(labelFormat);
			}
		}

		valueLabel.text = valueLabel.text + valueAddition;
		
		fillTexture.width = Mathf.RoundToInt(fillTextureMax * mySlider.value);
	}

	void Update()
	{
		
	}

	// Need to run everytime value of slider has changed.
	public void ValueChange()
	{
		if(useDisplayMinMax)
		{
			float displayValue = (Mathf.Abs(displayMin - displayMax) * mySlider.value) + displayMin;

			if(labelFormat == "0.000")
			{
				valueLabel.text = (Utility.Round(displayValue, 3)).ToString(labelFormat);
			}
			else
			{
				valueLabel.text = (Utility.Round(displayValue, 2)).ToString(labelFormat);
			}
		}
		else
		{
			if(labelFormat == "0.000")
			{
				valueLabel.text = (Utility.Round(Value, 3)).ToString(labelFormat);
			}
			else
			{
				valueLabel.text = (Utility.Round(Value, 2)).ToString(labelFormat);
			}
		}

		fillTexture.width = Mathf.RoundToInt(fillTextureMax * mySlider.value);
		valueLabel.text = valueLabel.text + valueAddition;
	}

	public void Increase()
	{
		// step is in tuning units, not a slider fraction: 0.01 over the default range of 6.49
		// moves the slider by about 0.0015.
		Value += step;
	}

	public void Decrease()
	{
		Value -= step;
	}
}
