/*
 * Tracks the wear of one car part as a run count against a maximum, a condition, and a wear curve
 * of multipliers. Condition is either looked up on the curve from the run ratio or read from a
 * stored value. DegradationLevel and CurrentPerformance are both derived from Condition.
 */
using UnityEngine;

public class PartWear {
    public PartWear() {
    }

    public PartWear(int runs, int maxRuns, float condition, bool useable, float[] wearCurve, bool conditionBasedOnRuns, float maxDegradation = 0) {
        Runs = runs;
        Condition = condition;
        Useable = useable;
        WearCurve = wearCurve;
        MaxRuns = maxRuns;
        _conditionBasedOnRuns = conditionBasedOnRuns;
        MaxDegradation = maxDegradation;
    }

    /// <summary>
    /// The two curves hold the same values. The constructor stores the array reference, so every
    /// part built with one of these arrays sees any change to its elements.
    /// </summary>
    public static float[] tireWearCurve = new float[] { 1f, 1f, 1f, .99f, .95f, .9f, .85f, .8f, .75f, .7f };
    public static float[] defaultWearCurve = new float[] { 1f, 1f, 1f, .99f, .95f, .9f, .85f, .8f, .75f, .7f };
    public int Runs { get; set; }

    public int MaxRuns { get; set; }

    public float MaxDegradation { get; set; }

    private float _condition = 1f;

    public float DegradationLevel {
        get {
            // Scales the condition loss by MaxDegradation, relative to the curve's full drop. With
            // the default curve (last value .7), MaxDegradation .35 and Condition .7, this gives 1
            // - .105/.3 = .65, while Condition 1 gives 1.
            return 1f - (Mathf.Abs((MaxDegradation * (Condition - 1f))) / (1f - WearCurve[WearCurve.Length - 1]));
        }
    }

    public float Condition {
        get {
            if (_conditionBasedOnRuns) {
                float runFraction = Runs / (float) MaxRuns;
                // With a 10-entry curve, MaxRuns 50 and Runs 20, the fraction is .4, the index is
                // 4 and the value is .95. Runs at or past MaxRuns clamp to the last entry.
                return WearCurve[Mathf.Clamp(Mathf.FloorToInt(WearCurve.Length * Mathf.Abs(runFraction)), 0, WearCurve.Length - 1)]; 
            }
            // The setter only stores _condition, so a set value has no effect while condition is
            // based on runs.
            return _condition;
        }
        set {
            _condition = value;
        }
    }

    public bool Useable { get; set; }

    public float[] WearCurve { get; set; }

    public float CurrentPerformance {
        get {
            // Indexes the curve by condition loss: Condition .95 gives floor(10 × .05) = 0, so
            // performance is 1.
            return WearCurve[Mathf.Clamp(Mathf.FloorToInt(WearCurve.Length * Mathf.Abs((1f - Condition))), 0, WearCurve.Length - 1)];
        }
    }

    private bool _conditionBasedOnRuns;

}
