/*
 * Holds a fixed catalogue of cars in a static list, built once by the static constructor, plus
 * each car's player data, which is kept in three saved strings. Each catalogue row starts with the
 * stock tune, fresh wear and an adder chosen from its type, class and stage. LoadUserData then
 * overwrites the tune, wear, parts and crew-chief flags from the save, and Save writes all three
 * strings back together. Because of MemberSerialization.OptIn, serializing the car itself writes
 * only the four mechanic flags and the two part-id lists.
 */
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;

/// <summary>
/// A car of the game's catalogue, with the player's data for it: tune, parts, wear and crew-chief
/// tunes. Only the player's parts and crew-chief flags go into the "Modifications" JSON.
/// </summary>
[JsonObject(MemberSerialization.OptIn)]
public class Vehicle {
    /// <summary>
    /// Filled by the static constructor in catalogue order. GetResourceStringByIndex depends on
    /// that order.
    /// </summary>
    public static List<Vehicle> Vehicles;

    public Vehicle(string resourceName, VehicleClass vehicleClass, VehicleCategory category, float horsepower,
        PowerAdderType powerAdderType, int powerAdderStage, float optimalBaseTiming, float optimalBaseFuel) {
        this.resourceName = resourceName;
        // key starts as the resource name, so StreetCar01 saves under StreetCar01Tune,
        // StreetCar01Modifications and StreetCar01_EngineState.
        key = resourceName;
        Class = vehicleClass;
        this.category = category;
        this.horsepower = horsepower;
        this.powerAdderType = powerAdderType;
        PowerAdder = PowerAdder.Get(powerAdderType, vehicleClass, powerAdderStage);
        optimalTiming = optimalBaseTiming;
        optimalFuel = optimalBaseFuel;
        // The wear and tune built here are what a car has before LoadUserData runs. That method
        // builds the same two defaults when nothing is saved.
        PartsWear = new PartsDegredation(vehicleClass, powerAdderType);
        tune = new TuneTable();
        tune.LoadDefaults2();
    }

    public string resourceName;

    /// <summary>
    /// The prefix of the car's keys in the save.
    /// </summary>
    public string key;

    public VehicleCategory category;

    public VehicleClass Class { get; set; }

    /// <summary>
    /// The fitted power adder, or null for a car with none.
    /// </summary>
    public PowerAdder PowerAdder { get; set; }

    public PartsDegredation PartsWear { get; set; }

    /// <summary>
    /// These four come from the catalogue row and are neither serialized nor reloaded, so they
    /// survive LoadUserData unchanged.
    /// </summary>
    float horsepower;
    PowerAdderType powerAdderType;
    float optimalTiming;
    float optimalFuel;

    /// <summary>
    /// This is not a JsonProperty, so it stays out of the Modifications JSON. Save writes it
    /// separately under key plus Tune.
    /// </summary>
    public TuneTable tune;

    public bool tuneChanged;

    /// <summary>
    /// LoadUserData sets this and the other three flags to false before applying saved values, so a
    /// car with no saved entry ends with all four off.
    /// </summary>
    [JsonProperty]
    public bool boughtMechanicFuelTune;

    [JsonProperty]
    public bool boughtMechanicChassisTune;

    [JsonProperty]
    public bool mechanicFuelTuneOn;

    [JsonProperty]
    public bool mechanicChassisTuneOn;

    /// <summary>
    /// Private, but Json.NET writes and reads it through JsonProperty. AddModification keeps each
    /// list free of repeats, and every id it adds goes into both lists.
    /// </summary>
    [JsonProperty]
    List<int> ownedModifications = new List<int>();

    [JsonProperty]
    List<int> installedModifications = new List<int>();

    /// <summary>
    /// With no adder this is the bare catalogue figure, for example 375 for StreetCar05. Otherwise
    /// the adder works the total out from that figure.
    /// </summary>
    public float TotalPower {
        get { return PowerAdder == null ? horsepower : PowerAdder.MaxPotential(horsepower); }
    }

    /// <summary>
    /// True for the last six catalogue rows: the four Funny Cars and the two Top Fuels.
    /// </summary>
    public bool IsNitro() {
        return Class == VehicleClass.FunnyCar || Class == VehicleClass.TopFuel;
    }

    public float OptimalBaseTiming() {
        return optimalTiming;
    }

    public float OptimalBaseFuel() {
        return optimalFuel;
    }

    /// <summary>
    /// Saves the whole car, tune and wear included, not just this flag.
    /// </summary>
    public void SetMechanicFuelTune(bool on) {
        mechanicFuelTuneOn = on;
        Save();
    }

    /// <summary>
    /// Like the fuel toggle, every change writes all three saved strings.
    /// </summary>
    public void SetMechanicChassisTune(bool on) {
        mechanicChassisTuneOn = on;
        Save();
    }

    /// <summary>
    /// A bought part is owned and installed at once.
    /// </summary>
    public void AddModification(int id) {
        // An id that is already owned is not added twice. If it was owned but not installed, it
        // gets installed here. Either way the car is saved.
        if (!ownedModifications.Contains(id)) {
            ownedModifications.Add(id);
        }
        if (!installedModifications.Contains(id)) {
            installedModifications.Add(id);
        }
        Save();
    }

    /// <summary>
    /// True for any owned part, whether or not it is installed.
    /// </summary>
    public bool HasModification(int id) {
        return ownedModifications.Contains(id);
    }

    public bool HasModificationInstalled(int id) {
        return installedModifications.Contains(id);
    }

    public void Save() {
        // Writes under the key field, not under any key that LoadUserData was given.
        DataStore.SetString(key + "Tune", JsonConvert.SerializeObject(tune));
        DataStore.SetString(key + "Modifications", JsonConvert.SerializeObject(this));
        DataStore.SetString(key + "_EngineState", JsonConvert.SerializeObject(PartsWear));
    }

    /// <summary>
    /// Replaces the player's data with what is saved under key. A car with nothing saved gets the
    /// stock tune, no parts and no wear.
    /// </summary>
    public void LoadUserData(string key) {
        // Fresh lists are needed because PopulateObject, with Json.NET's default settings, adds
        // saved items to an existing list instead of replacing it, so a second load would double
        // every id.
        ownedModifications = new List<int>();
        installedModifications = new List<int>();
        // PopulateObject leaves members that are absent from the JSON untouched, so the flags are
        // cleared first to avoid keeping values from an earlier load.
        boughtMechanicFuelTune = boughtMechanicChassisTune = mechanicFuelTuneOn = mechanicChassisTuneOn = false;
        // Reads under the key argument. A missing entry comes back as the default and counts as
        // nothing saved.
        string modifications = DataStore.GetString(key + "Modifications", string.Empty);
        if (modifications != string.Empty) {
            JsonConvert.PopulateObject(modifications, this);
        }

        string savedTune = DataStore.GetString(key + "Tune", string.Empty);
        if (savedTune != string.Empty) {
            // The saved tune replaces the object outright, with no defaults loaded under it.
            tune = JsonConvert.DeserializeObject<TuneTable>(savedTune);
        } else {
            tune = new TuneTable();
            tune.LoadDefaults2();
        }

        string wear = DataStore.GetString(key + "_EngineState", string.Empty);
        // With no saved wear, a new one is built for the car's class and adder type, as in the
        // constructor.
        PartsWear = wear != string.Empty ? JsonConvert.DeserializeObject<PartsDegredation>(wear) : new PartsDegredation(Class, powerAdderType);
        // The adder type always comes from the catalogue row, overriding whatever the saved wear
        // held.
        PartsWear.PowerAdderType = powerAdderType;
    }

    public static Vehicle GetByResourceName(string name) {
        // Returns the first car with that resource name, or null when none matches.
        return Vehicles.Find(v => v.resourceName == name);
    }

    /// <summary>
    /// The resource name of the index-th car of the class, in catalogue order.
    /// </summary>
    public static string GetResourceStringByIndex(int index, VehicleClass vehicleClass) {
        // Filters in list order, so index 0 with ProMod gives ProMod01 and index 34 with Street
        // gives StreetCar35. An index at or past the class's count throws
        // ArgumentOutOfRangeException.
        return Vehicles.FindAll(v => v.Class == vehicleClass)[index].resourceName;
    }

    /// <summary>
    /// One row a car: resource name, class, category, base horsepower, power adder type and stage,
    /// then the ideal base timing and fuel settings (within -1..1, never 0).
    /// </summary>
    static Vehicle() {
        // Runs once, on first use of the class, and builds 48 cars: 35 Street, 7 Pro Mod, 4 Funny
        // Car and 2 Top Fuel. Every row builds its adder, wear and stock tune, so a failure in any
        // of them surfaces as a TypeInitializationException on later use of Vehicle.
        Vehicles = new List<Vehicle>();
        //Street
        Vehicles.Add(new Vehicle("StreetCar01", VehicleClass.Street, VehicleCategory.ModernStreet, 315f, PowerAdderType.Nitrous, 1, -0.28f, -0.56f));
        // Street horsepower climbs 15 per car, from 315 to 825. Adder types cycle Nitrous, Blower,
        // Turbo, Centrifugal, None, so every fifth car has no adder and stage 0. Stages run 1 to
        // 5, then restart at 1 from StreetCar26.
        Vehicles.Add(new Vehicle("StreetCar02", VehicleClass.Street, VehicleCategory.RetroStreet, 330f, PowerAdderType.Blower, 1, 0.24f, -0.68f));
        Vehicles.Add(new Vehicle("StreetCar03", VehicleClass.Street, VehicleCategory.ModernStreet, 345f, PowerAdderType.Turbo, 1, -0.21f, -0.71f));
        Vehicles.Add(new Vehicle("StreetCar04", VehicleClass.Street, VehicleCategory.RetroStreet, 360f, PowerAdderType.Centrifugal, 1, -0.74f, -0.11f));
        Vehicles.Add(new Vehicle("StreetCar05", VehicleClass.Street, VehicleCategory.ModernStreet, 375f, PowerAdderType.None, 0, -0.69f, -0.65f));
        Vehicles.Add(new Vehicle("StreetCar06", VehicleClass.Street, VehicleCategory.RetroStreet, 390f, PowerAdderType.Nitrous, 2, -0.12f, 0.52f));
        Vehicles.Add(new Vehicle("StreetCar07", VehicleClass.Street, VehicleCategory.ModernStreet, 405f, PowerAdderType.Blower, 2, -0.6f, -0.44f));
        Vehicles.Add(new Vehicle("StreetCar08", VehicleClass.Street, VehicleCategory.RetroStreet, 420f, PowerAdderType.Turbo, 2, 0.2f, 0.72f));
        Vehicles.Add(new Vehicle("StreetCar09", VehicleClass.Street, VehicleCategory.ModernStreet, 435f, PowerAdderType.Centrifugal, 2, 0.12f, -0.17f));
        Vehicles.Add(new Vehicle("StreetCar10", VehicleClass.Street, VehicleCategory.RetroStreet, 450f, PowerAdderType.None, 0, 0.76f, -0.73f));
        Vehicles.Add(new Vehicle("StreetCar11", VehicleClass.Street, VehicleCategory.ModernStreet, 465f, PowerAdderType.Nitrous, 3, 0.57f, -0.34f));
        Vehicles.Add(new Vehicle("StreetCar12", VehicleClass.Street, VehicleCategory.RetroStreet, 480f, PowerAdderType.Blower, 3, -0.57f, -0.61f));
        Vehicles.Add(new Vehicle("StreetCar13", VehicleClass.Street, VehicleCategory.ModernStreet, 495f, PowerAdderType.Turbo, 3, -0.31f, 0.51f));
        Vehicles.Add(new Vehicle("StreetCar14", VehicleClass.Street, VehicleCategory.RetroStreet, 510f, PowerAdderType.Centrifugal, 3, -0.51f, 0.13f));
        Vehicles.Add(new Vehicle("StreetCar15", VehicleClass.Street, VehicleCategory.ModernStreet, 525f, PowerAdderType.None, 0, 0.22f, -0.2f));
        Vehicles.Add(new Vehicle("StreetCar16", VehicleClass.Street, VehicleCategory.RetroStreet, 540f, PowerAdderType.Nitrous, 4, -0.7f, -0.7f));
        Vehicles.Add(new Vehicle("StreetCar17", VehicleClass.Street, VehicleCategory.ModernStreet, 555f, PowerAdderType.Blower, 4, -0.47f, 0.29f));
        Vehicles.Add(new Vehicle("StreetCar18", VehicleClass.Street, VehicleCategory.RetroStreet, 570f, PowerAdderType.Turbo, 4, -0.12f, -0.3f));
        Vehicles.Add(new Vehicle("StreetCar19", VehicleClass.Street, VehicleCategory.ModernStreet, 585f, PowerAdderType.Centrifugal, 4, 0.14f, -0.32f));
        Vehicles.Add(new Vehicle("StreetCar20", VehicleClass.Street, VehicleCategory.RetroStreet, 600f, PowerAdderType.None, 0, 0.47f, 0.32f));
        Vehicles.Add(new Vehicle("StreetCar21", VehicleClass.Street, VehicleCategory.ModernStreet, 615f, PowerAdderType.Nitrous, 5, -0.41f, 0.12f));
        Vehicles.Add(new Vehicle("StreetCar22", VehicleClass.Street, VehicleCategory.RetroStreet, 630f, PowerAdderType.Blower, 5, 0.6f, 0.37f));
        Vehicles.Add(new Vehicle("StreetCar23", VehicleClass.Street, VehicleCategory.ModernStreet, 645f, PowerAdderType.Turbo, 5, -0.34f, 0.77f));
        Vehicles.Add(new Vehicle("StreetCar24", VehicleClass.Street, VehicleCategory.RetroStreet, 660f, PowerAdderType.Centrifugal, 5, -0.61f, -0.13f));
        Vehicles.Add(new Vehicle("StreetCar25", VehicleClass.Street, VehicleCategory.ModernStreet, 675f, PowerAdderType.None, 0, 0.41f, -0.56f));
        Vehicles.Add(new Vehicle("StreetCar26", VehicleClass.Street, VehicleCategory.RetroStreet, 690f, PowerAdderType.Nitrous, 1, -0.74f, 0.27f));
        Vehicles.Add(new Vehicle("StreetCar27", VehicleClass.Street, VehicleCategory.ModernStreet, 705f, PowerAdderType.Blower, 1, 0.42f, 0.12f));
        Vehicles.Add(new Vehicle("StreetCar28", VehicleClass.Street, VehicleCategory.RetroStreet, 720f, PowerAdderType.Turbo, 1, 0.6f, -0.3f));
        Vehicles.Add(new Vehicle("StreetCar29", VehicleClass.Street, VehicleCategory.ModernStreet, 735f, PowerAdderType.Centrifugal, 1, 0.31f, 0.15f));
        Vehicles.Add(new Vehicle("StreetCar30", VehicleClass.Street, VehicleCategory.RetroStreet, 750f, PowerAdderType.None, 0, 0.13f, 0.54f));
        Vehicles.Add(new Vehicle("StreetCar31", VehicleClass.Street, VehicleCategory.ModernStreet, 765f, PowerAdderType.Nitrous, 2, 0.71f, 0.26f));
        Vehicles.Add(new Vehicle("StreetCar32", VehicleClass.Street, VehicleCategory.RetroStreet, 780f, PowerAdderType.Blower, 2, -0.7f, 0.32f));
        Vehicles.Add(new Vehicle("StreetCar33", VehicleClass.Street, VehicleCategory.ModernStreet, 795f, PowerAdderType.Turbo, 2, 0.24f, 0.79f));
        Vehicles.Add(new Vehicle("StreetCar34", VehicleClass.Street, VehicleCategory.RetroStreet, 810f, PowerAdderType.Centrifugal, 2, 0.52f, -0.34f));
        Vehicles.Add(new Vehicle("StreetCar35", VehicleClass.Street, VehicleCategory.ModernStreet, 825f, PowerAdderType.None, 0, -0.18f, 0.27f));

        //Pro Mod
        Vehicles.Add(new Vehicle("ProMod01", VehicleClass.ProMod, VehicleCategory.ProMod, 1550f, PowerAdderType.Blower, 2, -0.76f, -0.53f));
        // Pro Mod horsepower climbs 50 per car, from 1550 to 1850. Stages run 2 to 5, then 1 to 3.
        Vehicles.Add(new Vehicle("ProMod02", VehicleClass.ProMod, VehicleCategory.ProMod, 1600f, PowerAdderType.Turbo, 3, -0.61f, -0.71f));
        Vehicles.Add(new Vehicle("ProMod03", VehicleClass.ProMod, VehicleCategory.ProMod, 1650f, PowerAdderType.Centrifugal, 4, 0.43f, -0.59f));
        Vehicles.Add(new Vehicle("ProMod04", VehicleClass.ProMod, VehicleCategory.ProMod, 1700f, PowerAdderType.Nitrous, 5, -0.4f, -0.17f));
        Vehicles.Add(new Vehicle("ProMod05", VehicleClass.ProMod, VehicleCategory.ProMod, 1750f, PowerAdderType.Blower, 1, 0.59f, -0.67f));
        Vehicles.Add(new Vehicle("ProMod06", VehicleClass.ProMod, VehicleCategory.ProMod, 1800f, PowerAdderType.Turbo, 2, 0.61f, 0.51f));
        Vehicles.Add(new Vehicle("ProMod07", VehicleClass.ProMod, VehicleCategory.ProMod, 1850f, PowerAdderType.Centrifugal, 3, 0.58f, -0.35f));

        //Funny Car
        Vehicles.Add(new Vehicle("FunnyCar01", VehicleClass.FunnyCar, VehicleCategory.FunnyCar, 2600f, PowerAdderType.Blower, 2, -0.14f, -0.23f));
        // Every Funny Car uses a blower, at stages 2 to 5, with horsepower climbing 100 per car
        // from 2600 to 2900.
        Vehicles.Add(new Vehicle("FunnyCar02", VehicleClass.FunnyCar, VehicleCategory.FunnyCar, 2700f, PowerAdderType.Blower, 3, 0.61f, 0.73f));
        Vehicles.Add(new Vehicle("FunnyCar03", VehicleClass.FunnyCar, VehicleCategory.FunnyCar, 2800f, PowerAdderType.Blower, 4, -0.56f, -0.52f));
        Vehicles.Add(new Vehicle("FunnyCar04", VehicleClass.FunnyCar, VehicleCategory.FunnyCar, 2900f, PowerAdderType.Blower, 5, -0.43f, -0.43f));

        //Top Fuel
        Vehicles.Add(new Vehicle("TopFuel01", VehicleClass.TopFuel, VehicleCategory.TopFuel, 3000f, PowerAdderType.Blower, 4, 0.14f, -0.38f));
        // Top Fuel uses a blower at stages 4 and 5, with 3000 and 3200 horsepower.
        Vehicles.Add(new Vehicle("TopFuel02", VehicleClass.TopFuel, VehicleCategory.TopFuel, 3200f, PowerAdderType.Blower, 5, -0.79f, -0.13f));
    }
}
