/*
 * Tracks wear and repair prices for six parts of one vehicle. The parameterless constructor sets
 * default run limits, maximum degradation and full repair prices. The class-specific constructor
 * runs it first, then shortens run limits and raises prices for ProMod, TopFuel and FunnyCar.
 * AddRun advances the parts' run counts. Each cost property turns a part's condition or
 * degradation level into a share of its full price through DamageToCost.
 */
using UnityEngine;
using Newtonsoft.Json;

public class PartsDegredation  {
    public PartsDegredation() {
        PowerAdder = new PartWear(0, 50, 1f, true, PartWear.defaultWearCurve, true, .35f);
        Tires = new PartWear(0, 100, 1f, true, PartWear.tireWearCurve, true, 0f);
        Drivetrain = new PartWear(0, 100, 1f, true, PartWear.defaultWearCurve, true, .1f);
        Engine = new PartWear(0, 50, 1f, true, PartWear.defaultWearCurve, true);
        Plugs = new PartWear(0, 100, 1f, true, PartWear.defaultWearCurve, true, .2f);
        Chassis = new PartWear(0, 300, 1f, true, PartWear.defaultWearCurve, true, .3f);

        _powerAdderCost = 5000;
        _tiresCost = 2000;
        _drivetrainCost = 4500;
        _engineCost = 4500;
        _plugsCost = 500;
        _chassisCost = 2500;
    }

    public PartsDegredation(VehicleClass vehicleClass, PowerAdderType powerAdderType) : this() {
        // Drivetrain and Engine keep their default run limits of 100 and 50 in every class.
        if (vehicleClass == VehicleClass.ProMod) {
            Tires.MaxRuns = 50;
            Plugs.MaxRuns = 20;
            PowerAdder.MaxRuns = 40;
            Chassis.MaxRuns = 100;

            _powerAdderCost = 6500;
            _tiresCost = 2000;
            _drivetrainCost = 5500;
            _engineCost = 9500;
            _plugsCost = 1000;
            _chassisCost = 3500;
        }

        if (vehicleClass == VehicleClass.TopFuel || vehicleClass == VehicleClass.FunnyCar) {
            Tires.MaxRuns = 20;
            Plugs.MaxRuns = 10;
            PowerAdder.MaxRuns = 35;
            Chassis.MaxRuns = 75;

            _powerAdderCost = 10000;
            _tiresCost = 3000;
            _drivetrainCost = 8500;
            _engineCost = 15000;
            _plugsCost = 1500;
            _chassisCost = 5500;
        }

        PowerAdderType = powerAdderType;
    }

    public PartWear PowerAdder { get; set; }

    public PartWear Tires { get; set; }

    public PartWear Drivetrain { get; set; }

    public PartWear Engine { get; set; }

    public PartWear Plugs { get; set; }

    public PartWear Chassis { get; set; }

    /// <summary>
    /// Left out of JSON, so deserialization does not restore it.
    /// </summary>
    [JsonIgnore]
    public PowerAdderType PowerAdderType { get; set; }

    public int _powerAdderCost;
    public int _tiresCost;
    public int _drivetrainCost;
    public int _engineCost;
    public int _plugsCost;
    public int _chassisCost;   

    /// <summary>
    /// Parts priced from DegradationLevel can reach full price before their condition bottoms out.
    /// PowerAdder at the last curve entry has level .65, and its loss of .35 over a range of .3
    /// clamps to 1, giving 5000.
    /// </summary>
    public int PowerAdderCost {
        get { return DamageToCost(PowerAdder, _powerAdderCost, PowerAdder.DegradationLevel); }
    }

    public int TiresCost {
        get { return DamageToCost(Tires, _tiresCost, Tires.Condition); }
    }

    public int DrivetrainCost {
        get { return DamageToCost(Drivetrain, _drivetrainCost, Drivetrain.DegradationLevel); }
    }

    public int EngineCost {
        get { return DamageToCost(Engine, _engineCost, Engine.Condition); }
    }

    public int PlugsCost {
        get { return DamageToCost(Plugs, _plugsCost, Plugs.DegradationLevel); }
    }

    public int ChassisCost {
        get { return DamageToCost(Chassis, _chassisCost, Chassis.DegradationLevel); }
    }

    public void BlownEngine() {
        // Setting Runs to MaxRuns pins the run-based Condition at the curve's last entry, which
        // drives EngineCost to its full price.
        Engine.Runs = Engine.MaxRuns;
    }

    private int DamageToCost(PartWear partWear, int maximumCost, float current) {
        // Maps the loss (1 - current) onto the curve's range, and InverseLerp clamps the result to
        // 0..1. With a curve from 1 to .7, Tires at Condition .85 give .15 / .3 = .5, so a 2000
        // repair costs 1000 before rounding.
        float percentage = Mathf.InverseLerp(partWear.WearCurve[partWear.WearCurve.Length - 1], partWear.WearCurve[0],
            Mathf.Abs(1f - current) + partWear.WearCurve[partWear.WearCurve.Length - 1]);

        return (int)Utility.Round(percentage * maximumCost, 0);
    }

    public void AddRun() {
        // The power adder gains runs only when PowerAdderType is something other than None; the
        // other five parts always do.
        if (PowerAdderType != PowerAdderType.None) {
            PowerAdder.Runs++;
        }
        Tires.Runs++;
        Drivetrain.Runs++;
        Engine.Runs++;
        Plugs.Runs++;
        Chassis.Runs++;
    }
}
