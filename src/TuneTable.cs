using UnityEngine;

/// <summary>
/// One car's tune: gear ratios, launch and rev settings, tyres and suspension.
/// </summary>
public class TuneTable {
    public float firstRatio;
    public float secondRatio;
    public float thirdRatio;
    public float fourthRatio;
    public float fifthRatio;
    public float sixthRatio;
    public float rearRatio;
    public int launchRPM;
    public int shiftLight;
    public float maxRPM;
    public float tirePSI;
    public float rearRebound;
    public float rearCompression;
    public float rearTravel;
    public float rearStiffness;
    public float delayBox;
    public float wheelieBarHeight;

    /// <summary>
    /// The stock tune.
    /// </summary>
    public void LoadDefaults2() {
        firstRatio = 2.66f;
        secondRatio = 1.78f;
        thirdRatio = 1.3f;
        fourthRatio = 1f;
        fifthRatio = .8f;
        sixthRatio = .63f;
        rearRatio = 3.73f;
        launchRPM = 4000;
        shiftLight = 6800;
        maxRPM = 7200f;
        tirePSI = 18f;
        rearRebound = .5f;
        rearCompression = .5f;
        rearTravel = .5f;
        rearStiffness = .5f;
        delayBox = 0f;
        wheelieBarHeight = .5f;
    }

    /// <summary>
    /// A ready tune for the power: more power takes a taller rear gear, softer tyres, a higher
    /// launch, shift and rev limit, stiffer suspension and a higher wheelie bar. Gears 1 to 6 stay stock.
    /// </summary>
    public static TuneTable GetTune(float totalPower) {
        TuneTable t = new TuneTable();
        t.LoadDefaults2();
        float power = Mathf.InverseLerp(300f, 3000f, totalPower);
        t.rearRatio = Utility.Round(t.rearRatio - 1.5f * power, 2);
        t.tirePSI = Utility.Round(t.tirePSI - 12f * power, 1);
        t.launchRPM = Mathf.RoundToInt(t.launchRPM + 2000 * power);
        t.shiftLight = Mathf.RoundToInt(t.shiftLight + 1000 * power);
        t.maxRPM = t.maxRPM + 1000f * power;
        t.rearStiffness = Utility.Round(.5f + .4f * power, 2);
        t.rearCompression = Utility.Round(.5f + .3f * power, 2);
        t.wheelieBarHeight = Utility.Round(.5f + .4f * power, 2);
        return t;
    }
}
