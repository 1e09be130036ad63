/*
 * Checks how PowerCalculation builds a power curve from base power, the car's power adder, saved
 * timing values, the crew chief fuel tune and part wear. Current saves a game with the named car
 * and reloads that car's user data, so each test starts from the stored state. Curve then builds a
 * calculation at 400 base power with four unit entries, using that car's adder and the car itself.
 */
using Xunit;

public class PowerTests
{
    static Vehicle Current(string car)
    {
        Scene.SaveGame(car, 0, 0);
        Vehicle vehicle = GameState.CurrentVehicle;
        vehicle.LoadUserData(vehicle.key);
        return vehicle;
    }

    static PowerCalculation Curve(Vehicle car)
    {
        return new PowerCalculation(400f, new float[] { 1, 1, 1, 1 }, false, 0, 0, car.PowerAdder, car);
    }

    [Fact]
    public void PowerAddersComeFromTheStageTableAndLiftPower()
    {
        // A stage table lookup returns null where a class has no such adder or stage: funny cars
        // get no nitrous, and the street turbo stops at stage 5. Nitrous stage 2 on 400 gives 730,
        // an extra 330, and turbo stage 5 on 500 gives 1125, an extra 625.
        Assert.Equal(730f, PowerAdder.Get(PowerAdderType.Nitrous, VehicleClass.Street, 2).MaxPotential(400f));
        Assert.Null(PowerAdder.Get(PowerAdderType.Nitrous, VehicleClass.FunnyCar, 1));
        Assert.Null(PowerAdder.Get(PowerAdderType.Turbo, VehicleClass.Street, 6));
        Assert.Equal(1125f, PowerAdder.Get(PowerAdderType.Turbo, VehicleClass.Street, 5).MaxPotential(500f));
        Assert.Equal(500f + 500f * 30f / 27f, PowerAdder.Get(PowerAdderType.Blower, VehicleClass.ProMod, 1).MaxPotential(500f), 3);
        Assert.Equal(500f + 500f * 53f / 24f, PowerAdder.Get(PowerAdderType.Blower, VehicleClass.TopFuel, 1).MaxPotential(500f), 3);
        // A stage 1 centrifugal on a street car adds nothing at 500.
        Assert.Equal(500f, PowerAdder.Get(PowerAdderType.Centrifugal, VehicleClass.Street, 1).MaxPotential(500f));
        Assert.True(PowerAdder.Get(PowerAdderType.Nitrous, VehicleClass.ProMod, 1).MaxPotential(500f) < PowerAdder.Get(PowerAdderType.Nitrous, VehicleClass.ProMod, 2).MaxPotential(500f));

        Assert.Equal(530f, Vehicle.GetByResourceName("StreetCar01").TotalPower);
        // The expected 448.5 is 345 times 1.3.
        Assert.Equal(345f * 1.3f, Vehicle.GetByResourceName("StreetCar03").TotalPower, 2);
        Assert.Null(Vehicle.GetByResourceName("StreetCar05").PowerAdder);
        Assert.Equal(375f, Vehicle.GetByResourceName("StreetCar05").TotalPower);
    }

    [Fact]
    public void AStaticCurveScalesTheBaseCurve()
    {
        // With no car, 100 base power gives a calculated peak of 200, and the ends of the range
        // read 4 at 0 rpm and 196 at 7000.
        PowerCalculation flat = new PowerCalculation(100f, 7000f);
        Assert.Equal(4f, flat.GetPower(0f), 3);
        Assert.Equal(196f, flat.GetPower(7000f), 3);
        Assert.Equal(200f, flat.MaxPowerCalculated, 3);
        Assert.Equal(6200f, flat.GetPeakRPM());
        // Both arguments give 8500, above the 6200 returned with none.
        Assert.Equal(8500f, flat.GetPeakRPM(1200f));
        Assert.Equal(8500f, flat.GetPeakRPM(5000f));
    }

    [Fact]
    public void TheCarsCurveFollowsItsPowerAdder()
    {
        Vehicle stock = Current("StreetCar05");
        PowerCalculation natural = Curve(stock);
        // The 400 passed to Curve peaks at 800, the same doubling the static curve shows from 100
        // to 200. This car has no adder, so the adder's share is 0 at 5000 rpm.
        Assert.Equal(800f, natural.MaxPowerCalculated, 2);
        Assert.Equal(800f, natural.GetPower(natural.GetPeakRPM() * 16 / 17), 2);
        Assert.Equal(0f, natural.GetPowerAdder(5000f));

        Vehicle turbo = Current("StreetCar03");
        PowerCalculation boosted = Curve(turbo);
        // 1040 is the stock 800 times the 1.3 seen in StreetCar03's TotalPower.
        Assert.Equal(1040f, boosted.FinalPowerCurve[16], 2);
        Assert.Equal(6f, boosted.GetPowerAdder(boosted.GetPeakRPM() * 16 / 17), 3);
    }

    [Fact]
    public void TuningValuesInTheSaveAndTheCrewChiefChangeThePower()
    {
        Vehicle car = Current("StreetCar05");
        // preTune = 2 * .155 - 1 = -.69, this car's ideal timing.
        DataStore.SetString(car.key + "_Timing_Values", ".155|.155|.155|.155|.155|.155|.155|.155|");
        PowerCalculation tuned = Curve(car);
        // 840 is the untuned 800 times 1.05.
        Assert.Equal(840f, tuned.FinalPowerCurve[16], 2);
        // Even fuel (.5) against an ideal of -.65 + .1 for 840 hp leans it by .55.
        Assert.Equal(.55f, tuned.GetAFR(tuned.GetPeakRPM() * 16 / 17 + 1), 3);

        // Timing of 1 at every point, far from the ideal, takes 5 percent off instead.
        DataStore.SetString(car.key + "_Timing_Values", "1|1|1|1|1|1|1|1|");
        Assert.Equal(800f * .95f, Curve(car).FinalPowerCurve[16], 2);

        // The flag is set on the live car object, and the next curve rises above even the untuned
        // 800, to 800 × 1.0475².
        car.mechanicFuelTuneOn = true;
        Assert.Equal(800f * 1.0475f * 1.0475f, Curve(car).FinalPowerCurve[16], 1);
    }

    [Fact]
    public void PartWearLowersThePower()
    {
        Vehicle car = Current("StreetCar05");
        car.PartsWear.BlownEngine();
        PowerCalculation blown = Curve(car);
        // A blown engine scales both the curve point and the calculated maximum by .7, the
        // condition PartWearTests expects after BlownEngine.
        Assert.Equal(800f * .7f, blown.FinalPowerCurve[16], 2);
        Assert.Equal(800f * .7f, blown.MaxPowerCalculated, 2);
        for (int i = 0; i < 100; i++) car.PartsWear.AddRun();
        // A hundred more runs add factors of .9 and .8 on top: 800 × .7 × .9 × .8 = 403.2.
        Assert.Equal(800f * .7f * .9f * .8f, Curve(car).FinalPowerCurve[16], 2);
    }

    [Fact]
    public void TuningPrecisionRewardsSettingsNearThePerfectOne()
    {
        PowerCalculation calculation = new PowerCalculation(100f, 7000f);
        // With bounds -1 and 1, a setting equal to the fourth argument scores 1, one .69 away
        // scores about .7726, and one 2 away, the whole width of the range, scores 0.
        Assert.Equal(1f, calculation.TuningPrecision(-1f, 1f, -.69f, -.69f), 4);
        Assert.Equal(.7726f, calculation.TuningPrecision(-1f, 1f, 0f, -.69f), 3);
        Assert.Equal(0f, calculation.TuningPrecision(-1f, 1f, 1f, -1f), 4);
    }
}
