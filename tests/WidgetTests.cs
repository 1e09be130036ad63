/*
 * Drives TuningSlider, BarMeter and Blink through Host.Frame and checks the values, labels,
 * widths, colours and scales they produce. The sliders come from Scene.Slider with a min and max,
 * and the meter from Scene.BarMeter.
 */
using UnityEngine;
using Xunit;

public class WidgetTests
{
    [Fact]
    public void TuningSliderMapsItsSliderOntoMinMaxWithLabelAndFill()
    {
        TuningSlider slider = Scene.Slider(2f, 12f);
        slider.mySlider.value = 0.25f;
        Host.Frame();
        // A slider at 0.25 on the range 2 to 12 gives 2 + 0.25 × 10 = 4.5; the 50 and 60 fill
        // widths both point to a 200-pixel full bar.
        Assert.Equal(4.5f, slider.Value, 4);
        Assert.Equal("4.50", slider.valueLabel.text);
        Assert.Equal(50, slider.fillTexture.width);

        slider.step = 0.5f;
        slider.Increase();
        // Increase adds one 0.5 step; ValueChange is called to refresh the label and fill.
        slider.ValueChange();
        Assert.Equal("5.00", slider.valueLabel.text);
        Assert.Equal(60, slider.fillTexture.width);
        slider.Decrease();
        slider.Decrease();
        slider.ValueChange();
        Assert.Equal(4f, slider.Value, 4);

        // Setting Value directly is clamped to the 2 to 12 range.
        slider.Value = 20f;
        Assert.Equal(12f, slider.Value, 4);
        slider.Value = -3f;
        Assert.Equal(2f, slider.Value, 4);
    }

    [Fact]
    public void TuningSliderLabelsCanShowADisplayRangeThreeDecimalsAndAnAddition()
    {
        TuningSlider slider = Scene.Slider(2f, 6f);
        slider.useDisplayMinMax = true;
        slider.displayMin = 10f;
        slider.displayMax = 20f;
        slider.labelFormat = "0.000";
        slider.valueAddition = " psi";
        slider.numberOfSteps = 5;
        slider.mySlider.value = 0.3f;
        Host.Frame();
        // With five steps on the range 2 to 6, the stops are 2, 3, 4, 5 and 6, so the raw 3.2
        // snaps to 3.
        Assert.Equal(3f, slider.Value, 4);
        // A value of 3 is a quarter of the way through 2 to 6, which maps to 12.5 on the 10 to 20
        // display range.
        Assert.Equal("12.500 psi", slider.valueLabel.text);
        slider.mySlider.value = 1f;
        slider.ValueChange();
        Assert.Equal("20.000 psi", slider.valueLabel.text);
    }

    [Fact]
    public void BarMeterSizesAndColoursItsBar()
    {
        BarMeter meter = Scene.BarMeter();
        Host.Frame();
        Assert.NotNull(meter.foreground);

        meter.SetValue(0.8f);
        // At 0.8 the bar is 556 wide, and 556 / 0.8 = 695 is also the width at 2, so inputs above
        // 1 are capped.
        Assert.Equal(556, meter.foreground.width);
        Assert.Equal(Color.yellow, meter.foreground.color);
        meter.SetValue(0.69f);
        // 0.69 gives red, 0.8 yellow and 0.85 green.
        Assert.Equal(Color.red, meter.foreground.color);
        meter.SetValue(0.85f);
        Assert.Equal(Color.green, meter.foreground.color);
        meter.SetValue(2f);
        Assert.Equal(695, meter.foreground.width);

        meter.baseWidthOnBackground = true;
        meter.SetValue(0.5f);
        // Once baseWidthOnBackground is set, the width comes from the background, and 0.5 gives
        // 347.
        Assert.Equal(347, meter.foreground.width);
    }

    [Fact]
    public void BlinkHidesAndShowsTheObjectEveryDelay()
    {
        GameObject light = new GameObject("Light");
        light.transform.localScale = new Vector3(2, 2, 2);
        light.AddComponent<Blink>().delay = 0.5f;

        Host.Frame();
        // The first frame hides the object by zeroing its scale.
        Assert.Equal(Vector3.zero, light.transform.localScale);
        Host.Frame(0.25f);
        Assert.Equal(Vector3.zero, light.transform.localScale);
        Host.Frame(0.25f);
        // After 0.5 seconds in total, the object's original scale comes back; another 0.5 seconds
        // hides it again.
        Assert.Equal(new Vector3(2, 2, 2), light.transform.localScale);
        Host.Frame(0.5f);
        Assert.Equal(Vector3.zero, light.transform.localScale);
    }
}
