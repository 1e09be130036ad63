/*
 * Checks that a vehicle's tune, modifications, mechanic tune flags and parts wear come back from
 * its save, that a car with nothing saved loads stock values, and that the catalogue lookups
 * return the expected cars and parts. Each save test starts with Scene.SaveGame and then works on
 * GameState.CurrentVehicle. The first test also reads the save through a second copy of the game
 * and engine assemblies loaded by reflection.
 */
using System;
using System.Reflection;
using System.Runtime.Loader;
using Xunit;

public class VehicleTests
{
    [Fact]
    public void ACarsTunePartsWearAndCrewChiefFlagsComeBackFromTheSave()
    {
        Scene.SaveGame("ProMod01", 0, 0);
        Vehicle car = GameState.CurrentVehicle;
        // Loads the car's stored data first, so the edits below start from what the save already
        // holds.
        car.LoadUserData(car.key);
        car.tune = TuneTable.GetTune(2000f);
        car.AddModification(14);
        car.boughtMechanicChassisTune = true;
        car.SetMechanicChassisTune(true);
        for (int i = 0; i < 5; i++) car.PartsWear.AddRun();
        car.Save();

        // Wiping the in-memory tune, flags and wear means each assertion after the reload can only
        // pass if the value came from the save.
        car.tune = new TuneTable();
        car.boughtMechanicChassisTune = car.mechanicChassisTuneOn = false;
        car.PartsWear = new PartsDegredation();
        // Reloads through GameState.CurrentVehicleKey rather than car.key.
        car.LoadUserData(GameState.CurrentVehicleKey);

        Assert.Equal(TuneTable.GetTune(2000f).rearRatio, car.tune.rearRatio);
        Assert.Equal(TuneTable.GetTune(2000f).launchRPM, car.tune.launchRPM);
        Assert.True(car.HasModification(14));
        Assert.True(car.HasModificationInstalled(14));
        Assert.False(car.HasModification(15));
        Assert.True(car.boughtMechanicChassisTune);
        Assert.True(car.mechanicChassisTuneOn);
        Assert.False(car.mechanicFuelTuneOn);
        // Five AddRun calls above show up as five runs on the tires and five on the power adder;
        // this car allows 50 tire runs, where the stock Funny Car below allows 20.
        Assert.Equal(5, car.PartsWear.Tires.Runs);
        Assert.Equal(50, car.PartsWear.Tires.MaxRuns);
        Assert.Equal(5, car.PartsWear.PowerAdder.Runs);
        Assert.Equal(PowerAdderType.Blower, car.PartsWear.PowerAdderType);

        // A fresh copy of the game and the engine, as a new process would load them, reads the
        // same save from disk, though this process's prefs are emptied without a save.
        UnityEngine.PlayerPrefs.DeleteAll();
        // The context is collectible, which the Unload at the end needs.
        AssemblyLoadContext process = new AssemblyLoadContext("new process", true);
        // The engine assembly is loaded into the context before the game assembly, so the copied
        // Vehicle type uses this context's copy of PlayerPrefs.
        process.LoadFromAssemblyPath(typeof(UnityEngine.PlayerPrefs).Assembly.Location);
        Type vehicle = process.LoadFromAssemblyPath(typeof(Vehicle).Assembly.Location).GetType("Vehicle");
        object loaded = vehicle.GetMethod("GetByResourceName").Invoke(null, new object[] { "ProMod01" });
        vehicle.GetMethod("LoadUserData").Invoke(loaded, new object[] { "ProMod01" });
        // Proves the reflected type is a separate copy and not the type this test already uses.
        Assert.NotSame(typeof(Vehicle), vehicle);
        Assert.True((bool)vehicle.GetField("mechanicChassisTuneOn").GetValue(loaded));
        Assert.True((bool)vehicle.GetMethod("HasModificationInstalled").Invoke(loaded, new object[] { 14 }));
        object tune = vehicle.GetField("tune").GetValue(loaded);
        // The tune object belongs to the other context and cannot be cast to TuneTable, so
        // rearRatio is read by reflection.
        Assert.Equal(car.tune.rearRatio, (float)tune.GetType().GetField("rearRatio").GetValue(tune));
        process.Unload();
    }

    [Fact]
    public void ACarWithNothingSavedLoadsStock()
    {
        Scene.SaveGame("FunnyCar01", 0, 0);
        Vehicle car = GameState.CurrentVehicle;
        car.AddModification(1);
        car.SetMechanicFuelTune(true);
        car.tune.rearRatio = 5f;
        // SaveGame runs again without car.Save, and the reload below expects stock values: no
        // modification 1, fuel tune off, and a 3.73 rear ratio.
        Scene.SaveGame("FunnyCar01", 0, 0);

        car.LoadUserData(car.key);

        Assert.False(car.HasModification(1));
        Assert.False(car.mechanicFuelTuneOn);
        Assert.Equal(3.73f, car.tune.rearRatio);
        Assert.Equal(20, car.PartsWear.Tires.MaxRuns);
    }

    [Fact]
    public void TheCatalogueHasTheRostersCarsAndTheTuneScreensParts()
    {
        // Indexes are zero-based: index 34 of the Street class gives StreetCar35.
        Assert.Equal("StreetCar35", Vehicle.GetResourceStringByIndex(34, VehicleClass.Street));
        Assert.Equal("ProMod07", Vehicle.GetResourceStringByIndex(6, VehicleClass.ProMod));
        Assert.Equal("FunnyCar04", Vehicle.GetResourceStringByIndex(3, VehicleClass.FunnyCar));
        Assert.Equal("TopFuel02", Vehicle.GetResourceStringByIndex(1, VehicleClass.TopFuel));
        Assert.Null(Vehicle.GetByResourceName("Nope"));
        foreach (Vehicle car in Vehicle.Vehicles)
        {
            // Every car's optimal base timing and fuel must lie in [-1, 1] and be nonzero.
            Assert.InRange(car.OptimalBaseTiming(), -1f, 1f);
            Assert.InRange(car.OptimalBaseFuel(), -1f, 1f);
            Assert.NotEqual(0f, car.OptimalBaseTiming());
            Assert.NotEqual(0f, car.OptimalBaseFuel());
            // IsNitro must be true for Funny Car and Top Fuel and false for every other class.
            Assert.Equal(car.Class == VehicleClass.FunnyCar || car.Class == VehicleClass.TopFuel, car.IsNitro());
        }

        Assert.NotNull(Modification.GetByName("Adjustable Computer"));
        Assert.Null(Modification.GetByName("Adjustable Wing"));
        // A part known by name alone is not found when the lookup is limited to VehicleClass.None.
        Assert.Null(Modification.GetByName("3-Way Fuel Controller", VehicleClass.None));
        foreach (VehicleClass vehicleClass in new[] { VehicleClass.Street, VehicleClass.ProMod, VehicleClass.FunnyCar, VehicleClass.TopFuel })
        {
            foreach (string part in new[] { "Nitrous/Boost Controller", "Timing Controller", "Fuel Controller" })
            {
                // Each of the four racing classes must offer an 8-Way version of all three
                // controllers.
                Assert.NotNull(Modification.GetByName("8-Way " + part, vehicleClass));
            }
        }
    }
}
