/*
 * Builds a twenty-point engine power curve and answers power, fuel-richness and boost lookups by
 * RPM from it. One constructor scales a fixed shape by a constant power and marks the curve flat.
 * The other scales a different shape by maxPower, adds a power adder's output interpolated from
 * modifier breakpoints, applies stored timing and then fuel tuning, and multiplies in part wear.
 * The natural, forced and final curve fields can point at one shared array, so later stages change
 * earlier curves in place. The constructor sets _peakRPM and rpmIncrement last, and GetPower,
 * GetAFR and GetPowerAdder use them to map an RPM to a curve index.
 */
using System;
using System.Text;
using UnityEngine;

public class PowerCalculation
{
    /// <summary>
    /// Curve stages with one value per RPM step: unitless shape, shape times power, after adder and
    /// tuning, and after wear.
    /// </summary>
    private float[] _basePowerCurve = new float[] { };
    private float[] _naturalPowerCurve = new float[] { };
    private float[] _forcedPowerCurve = new float[] { };
    private float[] _finalPowerCurve = new float[] { };

    /// <summary>
    /// Per-point ideal fuel and timing values, filled only by the tuned constructor.
    /// </summary>
    private float[] _perfectFuelCurve = new float[] { };
    private float[] _perfectTimingCurve = new float[] { };

    /// <summary>
    /// Adder pressure per curve point (MaxPSI times the interpolated modifier). It stays all zero
    /// for nitrous, whose pressure values are never filled.
    /// </summary>
    public float[] PowerAdderCurve = new float[] { };

    private float _maxPower;
    /// <summary>
    /// -1 marks the maximum as not yet computed; see MaxPowerCalculated.
    /// </summary>
    private float _maxPowerCalculated = -1;

    private float _peakRPM;

    /// <summary>
    /// Largest fractional change one tuning pass gives: at .05 a perfect setting adds 5% and the
    /// worst takes 5%.
    /// </summary>
    float maxTimingTuneReward = .05f;
    float minTimingTunePenalty = .05f;

    float maxFuelTuneReward = .05f;
    float minFuelTunePenalty = .05f;

    float maxTimingTuneRewardNitro = .05f;
    float maxFuelTuneRewardNitro = .05f;

    /// <summary>
    /// Last results of GetPower and GetAFR; each call overwrites them.
    /// </summary>
    float cachedPower = 0;
    float cachedRichness = 0;
    float cachedRPM = 0;

    public float[] fuelRichness = new float[] { };

    string powerHistory = string.Empty;

    /// <summary>
    /// Maps a tuning precision to a sensitivity over 15 equal steps; TuningPrecision interpolates
    /// between neighbouring entries.
    /// </summary>
    float[] _tuningSensitivity = new float[] { 0f, .1f, .2f, .3f, .39f, .48f, .56f, .64f, .72f, .78f, .84f, .89f, .93f, .96f, .99f, 1 };

    public float rpmIncrement = 0;
    public float maxRPM = 0;

    /// <summary>
    /// Set only by the static constructor; makes GetPower read points without interpolating.
    /// </summary>
    bool isFlat = false;

    /// <summary>
    /// Flat curve: the shape times staticPower, with peakRPM kept as given. rpmIncrement stays 0
    /// and the tuning arrays stay empty; GetPower skips interpolation through isFlat, so the zero
    /// step is never divided by.
    /// </summary>
    public PowerCalculation(float staticPower, float peakRPM)
    {
        _basePowerCurve = new float[] { .04f, .14f, .30f, .44f, .58f, .74f, .88f, 1.06f, 1.22f, 1.42f, 1.58f, 1.7f, 1.8f, 1.9f , 1.96f , 1.98f , 2, 1.96f, 1.86f, 1.7f };
        _peakRPM = peakRPM;

        _naturalPowerCurve = new float[_basePowerCurve.Length];

        for (int i = 0; i < _basePowerCurve.Length; i++)
        {
            _naturalPowerCurve[i] = _basePowerCurve[i] * staticPower;
        }

        // Forced and final alias the natural array; no adder, tuning or wear applies here.
        _forcedPowerCurve = _naturalPowerCurve;
        _finalPowerCurve = _forcedPowerCurve;

        isFlat = true;
    }

    /// <summary>
    /// Builds the tuned curve in a fixed order: natural power, adder boost, timing, fuel, then
    /// wear. powerModifiers is rewritten in place, so the caller's array holds the converted values
    /// afterwards.
    /// </summary>
    public PowerCalculation(float maxPower, float[] powerModifiers, bool modifiersByPercentage, float maxAdditionValue, float maxAdditionPercentage, PowerAdder powerAdder, Vehicle vehicle)
    {
        // The shape peaks at 2 on points 15 and 16, so natural power there is twice maxPower.
        _basePowerCurve = new float[] { .04f, .1f, .18f, .30f, .42f, .58f, .72f, .92f, 1.10f, 1.30f, 1.50f, 1.66f, 1.8f, 1.90f, 1.96f, 2, 2, 1.92f, 1.8f, 1.6f };
        _maxPower = maxPower;

        _naturalPowerCurve = new float[_basePowerCurve.Length];
        _forcedPowerCurve = new float[_basePowerCurve.Length];

        fuelRichness = new float[_basePowerCurve.Length];
        _perfectTimingCurve = new float[_basePowerCurve.Length];
        _perfectFuelCurve = new float[_basePowerCurve.Length];

        float[] powerModifiersPrior = new float[powerModifiers.Length];
        PowerAdderCurve = new float[_basePowerCurve.Length];

        // Spaces points so index 17 lands on the peak RPM for maxPower and index 19 on maxRPM.
        // Example: maxPower 300 gives peak 6200, a step of about 364.7 and maxRPM about 6929.4.
        rpmIncrement = GetPeakRPM(maxPower) / 17;
        maxRPM = rpmIncrement * 19;

        for (int i = 0; i < _basePowerCurve.Length; i++)
        {
            _naturalPowerCurve[i] = _basePowerCurve[i] * maxPower;
            fuelRichness[i] = 0;
        }

        // Pressure treated as full boost; a modifier becomes psi / maxPSI. Adder types not matched
        // below keep 20.
        float maxPSI = 20;

        if (powerAdder != null)
        {
            if (powerAdder.Type == PowerAdderType.Blower && vehicle.IsNitro())
            {
                maxPSI = 24;
            }
            if (powerAdder.Type == PowerAdderType.Blower && !vehicle.IsNitro())
            {
                maxPSI = 27;
            }
            if (powerAdder.Type == PowerAdderType.Centrifugal)
            {
                maxPSI = 22;
            }

            // Pressure adders: modifier × MaxPSI gives psi, kept for PowerAdderCurve, and psi /
            // maxPSI becomes the fractional boost. Example: MaxPSI 10 and modifier .5 give 5 psi,
            // then .25 with maxPSI 20.
            if (powerAdder.Type != PowerAdderType.Nitrous)
            {
                modifiersByPercentage = true;

                for (int i = 0; i < powerModifiers.Length; i++)
                {
                    float psiForce = powerAdder.MaxPSI * powerModifiers[i];
                    powerModifiersPrior[i] = psiForce;
                    powerModifiers[i] = psiForce / maxPSI;
                }
            }
            else
            {
                // Nitrous: each modifier becomes absolute added horsepower, applied as an amount
                // rather than a fraction.
                modifiersByPercentage = false;
            
                for (int i = 0; i < powerModifiers.Length; i++)
                {
                    float addedHorsepower = powerAdder.AddedHorsepower * powerModifiers[i];
                    powerModifiers[i] = addedHorsepower;
                }
            }
        }
        else
        {
            // Null sends the curve down the no-adder branch below, so powerAdder is non-null
            // whenever the loop reads its Type.
            powerModifiers = null;
        }

        if (powerModifiers != null)
        {
            float partsWear = vehicle.PartsWear.PowerAdder.DegradationLevel;

            // Modifier breakpoints are spread evenly from 1000 RPM to maxRPM. For each curve
            // point, the first loop finds the nearest breakpoint at or above its RPM and the
            // second the last one at or below. Below 1000 RPM the lower end stays 0 at RPM 0, so
            // boost ramps up from zero. Past the last breakpoint the upper RPM stays 0, and
            // InverseLerp clamps to the lower value.
            float rangeRPM = (maxRPM - 1000) / (powerModifiers.Length - 1);
            for (int i = 0; i < _naturalPowerCurve.Length; i++)
            {
                float lowerForceMod = 0;
                float upperForceMod = 0;
                float lowerRPM = 0;
                float upperRPM = 0;
                float rpm = i * rpmIncrement;

                float powerLowerForceMod = 0;
                float powerUpperForceMod = 0;
                float powerLowerRPM = 0;
                float powerUpperRPM = 0;

                for (int j = 0; j < powerModifiers.Length; j++)
                {
                    if (j * rangeRPM + 1000 >= i * rpmIncrement)
                    {
                        upperRPM = j * rangeRPM + 1000;
                        upperForceMod = powerModifiers[j];

                        powerUpperRPM = j * rangeRPM + 1000;
                        powerUpperForceMod = powerModifiersPrior[j];
                        break;
                    }
                }

                for (int j = 0; j < powerModifiers.Length; j++)
                {
                    if (j * rangeRPM + 1000 <= i * rpmIncrement)
                    {
                        lowerRPM = j * rangeRPM + 1000;
                        lowerForceMod = powerModifiers[j];

                        powerLowerRPM = j * rangeRPM + 1000;
                        powerLowerForceMod = powerModifiersPrior[j];
                    }
                    else
                    {
                        break;
                    }
                }

                float forceMod = lowerForceMod + (upperForceMod - lowerForceMod) * Mathf.InverseLerp(lowerRPM, upperRPM, rpm);
                float powerForceMod = powerLowerForceMod + (powerUpperForceMod - powerLowerForceMod) * Mathf.InverseLerp(powerLowerRPM, powerUpperRPM, rpm);
                
                PowerAdderCurve[i] = powerForceMod;

                // Nitrous horsepower is doubled, the same factor the shape's peak of 2 applies to
                // maxPower; the percentage branch below replaces this value.
                float forcedPower = forceMod * 2;

                if (powerAdder.Type == PowerAdderType.Nitrous && rpm < 3500)
                {
                    // Below 3500 RPM nitrous scales with RPM but keeps at least a quarter: at 1750
                    // RPM it gives half, and at 500 RPM it hits the quarter floor.
                    forcedPower = Mathf.Max(forcedPower * (rpm / 3500), forcedPower / 4);
                }

                if (modifiersByPercentage)
                {
                    // Fractional boost times natural power; for example, .25 at a natural 600 adds
                    // 150.
                    forcedPower = forceMod * _naturalPowerCurve[i];
                }

                forcedPower *= partsWear;

                // A zero cap means no cap: both are replaced by a huge value before the Min.
                if (maxAdditionValue == 0)
                {
                    maxAdditionValue = 100000000;
                }

                if (maxAdditionPercentage == 0)
                {
                    maxAdditionPercentage = 100000000;
                }
                // After adder wear, added power is capped at twice maxAdditionValue and at
                // maxAdditionPercentage times natural power.
                forcedPower = Mathf.Min(new float[] { forcedPower, maxAdditionValue * 2, maxAdditionPercentage * _naturalPowerCurve[i] });

                _forcedPowerCurve[i] = _naturalPowerCurve[i] + forcedPower;
            }
        }
        else
        {
            _forcedPowerCurve = _naturalPowerCurve;
        }

        // Tuning is read for GameState.CurrentVehicle, not the vehicle argument; with nothing
        // stored, eight settings of .5 are used.
        string timing = DataStore.GetString(GameState.CurrentVehicle.key + "_Timing_Values", ".5|.5|.5|.5|.5|.5|.5|.5|");
        string fuel = DataStore.GetString(GameState.CurrentVehicle.key + "_Fuel_Values", ".5|.5|.5|.5|.5|.5|.5|.5|");

        if (timing != string.Empty)
        {
            float optimalTiming = GameState.CurrentVehicle.OptimalBaseTiming();

            float[] timingTuningValues = Utility.StringToFloatArray(timing);

            // The values become breakpoints from 1000 RPM to maxRPM, interpolated as for the
            // adder; below 1000 RPM the lower value starts at 0.
            float rangeRPM = (maxRPM - 1000) / (timingTuningValues.Length - 1);

            for (int i = 0; i < _forcedPowerCurve.Length; i++)
            {
                float lowerRPM = 0;
                float upperRPM = 0;

                float lowerRPMValue = 0;
                float upperRPMValue = 0;

                float rpm = i * rpmIncrement;

                for (int j = 0; j < timingTuningValues.Length; j++)
                {
                    if (j * rangeRPM + 1000 >= i * rpmIncrement)
                    {
                        upperRPM = j * rangeRPM + 1000;
                        upperRPMValue = timingTuningValues[j];
                        break;
                    }
                }

                for (int j = 0; j < timingTuningValues.Length; j++)
                {
                    if (j * rangeRPM + 1000 <= i * rpmIncrement)
                    {
                        lowerRPM = j * rangeRPM + 1000;
                        lowerRPMValue = timingTuningValues[j];
                    }
                    else
                    {
                        break;
                    }
                }

                float tV = lowerRPMValue + (upperRPMValue - lowerRPMValue) * Mathf.InverseLerp(lowerRPM, upperRPM, rpm);
                // Maps a setting v to 2v − 1, so .5 becomes 0 and 1 stays 1.
                float preTuneValue = 2 * tV - 1;

                float maxTimingTune = maxTimingTuneReward;

                // The score is 1 at the optimum and falls by the relative miss, clamped to ±1 and
                // scaled by 5%. Example: optimum .2 with setting 0 scores 0 (no change), while
                // setting .2 gives +5%.
                float timeTuneAmount = Mathf.Clamp(1 - Mathf.Abs((preTuneValue - optimalTiming) / optimalTiming), -1, 1) * maxTimingTune;

                float previousPower = _forcedPowerCurve[i];

                // With the mechanic tune on, a fixed 4.75% gain replaces the player's setting.
                if (vehicle.mechanicFuelTuneOn)
                {
                    _forcedPowerCurve[i] += _forcedPowerCurve[i] * (maxTimingTune * .95f);
                }
                else
                {
                    _forcedPowerCurve[i] += _forcedPowerCurve[i] * timeTuneAmount;
                }

                // Limits the loss from this pass to 10% of the power before it.
                if (previousPower * .9f > _forcedPowerCurve[i])
                {
                    _forcedPowerCurve[i] = previousPower * .9f;
                }

                _perfectTimingCurve[i] = optimalTiming;
            }
        }

        if (fuel != string.Empty)
        {
            float optimalFuel = GameState.CurrentVehicle.OptimalBaseFuel();
            float[] fuelTuningValues = Utility.StringToFloatArray(fuel);

            float rangeRPM = (maxRPM - 1000) / (fuelTuningValues.Length - 1);

            for (int i = 0; i < _forcedPowerCurve.Length; i++)
            {
                float lowerRPM = 0;
                float lowerRPMValue = 0;
                float upperRPM = 0;
                float upperRPMValue = 0;

                float rpm = i * rpmIncrement;

                for (int j = 0; j < fuelTuningValues.Length; j++)
                {
                    if (j * rangeRPM + 1000 >= i * rpmIncrement)
                    {
                        upperRPM = j * rangeRPM + 1000;
                        upperRPMValue = fuelTuningValues[j];
                        break;
                    }
                }

                // Unlike timing, the lower end starts at the first fuel value, so below 1000 RPM
                // fuel holds that setting flat.
                lowerRPM = 0;
                lowerRPMValue = fuelTuningValues[0];
                for (int j = 0; j < fuelTuningValues.Length; j++)
                {
                    if (j * rangeRPM + 1000 <= i * rpmIncrement)
                    {
                        lowerRPM = j * rangeRPM + 1000;
                        lowerRPMValue = fuelTuningValues[j];
                    }
                    else
                    {
                        break;
                    }
                }

                //Determine perfect fuel at RPM.

                float forcedPowerMod = Utility.Round(_forcedPowerCurve[i] * .0001f, 1);

                // Ideal fuel is optimalFuel plus the power after timing scaled by .0001 and
                // rounded, clamped to ±1, so this pass depends on timing running first.
                float perfectFuelRPM = Mathf.Clamp(optimalFuel + forcedPowerMod, -1, 1);

                // Zero is moved to -.1 because the score below divides by the ideal value.
                if (perfectFuelRPM == 0)
                {
                    perfectFuelRPM = -.1f;
                }

                _perfectFuelCurve[i] = perfectFuelRPM;

                float tV = lowerRPMValue + (upperRPMValue - lowerRPMValue) * Mathf.InverseLerp(lowerRPM, upperRPM, rpm);
                float preTuneValue = 2 * tV - 1;

                float maxFuelTune = maxFuelTuneReward;

                float timeTuneAmount = Mathf.Clamp(1 - Mathf.Abs((preTuneValue - perfectFuelRPM) / perfectFuelRPM), -1, 1) * maxFuelTune;

                float previousPower = _forcedPowerCurve[i];

                if (vehicle.mechanicFuelTuneOn)
                {
                    _forcedPowerCurve[i] += _forcedPowerCurve[i] * (maxFuelTune * .95f);
                }
                else
                {
                    _forcedPowerCurve[i] = _forcedPowerCurve[i] + (_forcedPowerCurve[i] * timeTuneAmount);
                }

                if (previousPower * .9f > _forcedPowerCurve[i])
                {
                    _forcedPowerCurve[i] = previousPower * .9f;
                }

                // Positive richness means the setting lies above the ideal fuel; GetAFR
                // interpolates these values.
                fuelRichness[i] = preTuneValue - perfectFuelRPM;
            }
        }

        // Final aliases the forced array (and, without an adder, the natural one), so the wear
        // products below change those too.
        _finalPowerCurve = _forcedPowerCurve;


        // Drivetrain, plug and engine wear each multiply every point.
        float wearLevel = vehicle.PartsWear.Drivetrain.DegradationLevel;
        for (int i = 0; i < _finalPowerCurve.Length; i++)
        {
            _finalPowerCurve[i] = _finalPowerCurve[i] * wearLevel;
        }

        wearLevel = vehicle.PartsWear.Plugs.DegradationLevel;
        for (int i = 0; i < _finalPowerCurve.Length; i++)
        {
            _finalPowerCurve[i] = _finalPowerCurve[i] * wearLevel;
        }
        
        wearLevel = vehicle.PartsWear.Engine.Condition;
        for (int i = 0; i < _finalPowerCurve.Length; i++)
        {
            _finalPowerCurve[i] = _finalPowerCurve[i] * wearLevel;
        }

        // This first read caches the maximum after wear. Peak RPM and step are then recomputed
        // from it, so lookups use this spacing while maxRPM keeps the spacing derived from
        // maxPower.
        float maxP = MaxPowerCalculated;

        _peakRPM = GetPeakRPM(maxP);

        rpmIncrement = _peakRPM / 17;

        // Seeds the cached power with the first point.
        cachedPower = _finalPowerCurve[0];
    }

    /// <summary>
    /// Maps power linearly from 300–1200 onto 6200–8500 RPM, clamped at both ends; for example, 750
    /// gives 7350.
    /// </summary>
    public float GetPeakRPM(float power)
    {
        float minPower = 300;
        float maxPower = 1200;

        float minRPM = 6200;
        float maxRPM = 8500;

        float rpmRange = maxRPM - minRPM;

        return Mathf.Clamp(minRPM + rpmRange * ((power - minPower) / (maxPower - minPower)), minRPM, maxRPM);
    }

    public float GetPeakRPM()
    {
        return GetPeakRPM(MaxPowerCalculated);
    }

    public float[] PerfectFuelCurve
    {
        get
        {
            return _perfectFuelCurve;
        }
    }

    public float[] PerfectTimingCurve
    {
        get
        {
            return _perfectTimingCurve;
        }
    }

    public float MaxPowerCalculated
    {
        get {
            // Computed once on first read and kept; later edits to the array returned by
            // FinalPowerCurve don't change it.
            if (_maxPowerCalculated == -1)
            {
                for (int i = 0; i < _finalPowerCurve.Length; i++)
                {
                    if (_finalPowerCurve[i] > _maxPowerCalculated)
                    {
                        _maxPowerCalculated = _finalPowerCurve[i];
                    }
                }
            }

            return _maxPowerCalculated;
        }
    }

    public float MaxPowerHalved {
        get {
            return MaxPowerCalculated / 2;
        }
    }

    /// <summary>
    /// Scores closeness as 1 minus the miss over |perfect| + maxValue, then spreads it across the
    /// 16-entry sensitivity table. Example: perfect .2, max 1 and current .5 give .75, index 11.25,
    /// result .90. A negative score clamps both indices to 0 and returns 0.
    /// </summary>
    public float TuningPrecision(float minValue, float maxValue, float currentValue, float perfect) {

        float tuneRange = Mathf.Abs(perfect) + maxValue;

        float preTuneValue = 1 - Mathf.Abs(perfect - currentValue) / tuneRange;

        float sensitivityIndex = (_tuningSensitivity.Length - 1) * preTuneValue;

        float fraction = sensitivityIndex - Mathf.Floor(sensitivityIndex);

        int floor = Mathf.Clamp((int) Mathf.Floor(sensitivityIndex), 0, _tuningSensitivity.Length - 1);
        int ceiling = Mathf.Clamp((int) Mathf.Ceil(sensitivityIndex), 0, _tuningSensitivity.Length - 1);

        float lowerSensitivity = _tuningSensitivity[floor];
        return lowerSensitivity + (_tuningSensitivity[ceiling] - lowerSensitivity) * fraction;
    }

    /// <summary>
    /// Returns the live array, not a copy.
    /// </summary>
    public float[] FinalPowerCurve
    {
        get
        {
            return _finalPowerCurve;
        }
    }

    /// <summary>
    /// Builds a new array on each read with every point halved.
    /// </summary>
    public float[] FinalPowerCurveHalved
    {
        get
        {
            float[] powerCurveHalved = new float[_finalPowerCurve.Length];

            for (int i = 0; i < powerCurveHalved.Length; i++)
            {
                powerCurveHalved[i] = _finalPowerCurve[i] / 2;
            }

            return powerCurveHalved;
        }
    }

    /// <summary>
    /// The index is RPM over peak times 17, which is RPM / rpmIncrement after the tuned
    /// constructor. The value is interpolated toward the next point, and the last point holds flat.
    /// Example: peak 7350 at 3000 RPM gives index 6 and a fraction of about .94.
    /// </summary>
    public float GetAFR(float rpm)
    {
        float percentage = cachedRichness;

        float currentValue = 0;
        float nextValue = 0;

        int index = Mathf.Clamp((int)(rpm / _peakRPM * 17), 0, fuelRichness.Length - 1);

        currentValue = fuelRichness[index];
        nextValue = currentValue;

        if (index < fuelRichness.Length - 1)
        {
            nextValue = fuelRichness[index + 1];
            float difference = nextValue - currentValue;

            float frpm = rpm - index * rpmIncrement;

            percentage = currentValue + difference * (frpm / rpmIncrement);
        }
        else
        {
            percentage = fuelRichness[index];
        }

        cachedRichness = percentage;
        return percentage;
    }

    /// <summary>
    /// Same lookup as GetAFR over PowerAdderCurve, returning interpolated psi; it caches nothing.
    /// </summary>
    public float GetPowerAdder(float rpm)
    {
        float percentage = 0;

        float currentValue = 0;
        float nextValue = 0;

        int index = Mathf.Clamp((int)(rpm / _peakRPM * 17), 0, PowerAdderCurve.Length - 1);

        currentValue = PowerAdderCurve[index];
        nextValue = currentValue;

        if (index < PowerAdderCurve.Length - 1)
        {
            nextValue = PowerAdderCurve[index + 1];
            float difference = nextValue - currentValue;

            float frpm = rpm - index * rpmIncrement;

            percentage = currentValue + difference * (frpm / rpmIncrement);
        }
        else
        {
            percentage = PowerAdderCurve[index];
        }

        return percentage;
    }

    /// <summary>
    /// Same index and interpolation as GetAFR over the final curve; a flat curve returns the point
    /// at the index unchanged. The result is stored in cachedPower.
    /// </summary>
    public float GetPower(float rpm)
    {
        float power = cachedPower;

        float currentValue = 0;
        float nextValue = 0;

        int index = Mathf.Clamp((int)(rpm / _peakRPM * 17), 0, _finalPowerCurve.Length - 1);

        currentValue = _finalPowerCurve[index];
        nextValue = currentValue;

        if (index < _finalPowerCurve.Length - 1 && !isFlat)
        {
            nextValue = _finalPowerCurve[index + 1];
            float difference = nextValue - currentValue;

            float frpm = rpm - index * rpmIncrement;

           power =  currentValue + difference * (frpm / rpmIncrement);
        }
        else
        {
            power = _finalPowerCurve[index];
        }

        cachedPower = power;
        return power;
    }
}
