/*
 * Defines a static table of power adders, each keyed by type, vehicle class and stage, together
 * with the numbers that size its boost. The static constructor fills List once, before first use.
 * Get looks up an entry, and MaxPotential applies that entry's boost to a base power figure.
 * Nitrous entries carry a flat horsepower gain. Blower, turbo and centrifugal entries carry a
 * percentage and a maximum pressure, and turbo and centrifugal entries also carry a spool RPM.
 */
using UnityEngine;

using System.Collections.Generic;

public class PowerAdder {
    /// <summary>
    /// The list is public and can be changed, so entries added or removed elsewhere change what Get
    /// finds.
    /// </summary>
    public static List<PowerAdder> List;

    public PowerAdder(PowerAdderType type, VehicleClass vehicleClass, int stage, float addedHorsepower, float addedPercentage, float maxPercentage, float maxHorsepower, float spoolRPM, float maxPSI) {
        Type = type;
        Stage = stage;
        AddedHorsepower = addedHorsepower;
        AddedPercentage = addedPercentage;
        MaxPercentage = maxPercentage;
        MaxHorsepower = maxHorsepower;
        SpoolRPM = spoolRPM;
        VehicleClass = vehicleClass;
        MaxPSI = maxPSI;
    }

    public static PowerAdder Get(PowerAdderType type, VehicleClass vehicleClass, int stage) {
        // Returns the first entry that matches all three keys, or null when none does, such as
        // Nitrous for a FunnyCar or a stage outside 1 to 5.
        return List.Find((PowerAdder pa) => { return pa.VehicleClass == vehicleClass && pa.Type == type && pa.Stage == stage; });
    }
    /// <summary>
    /// Holds 50 entries. Street and ProMod each get stages 1 to 5 of Nitrous, Blower, Turbo and
    /// Centrifugal, while FunnyCar and TopFuel get stages 1 to 5 of Blower only. MaxPercentage and
    /// MaxHorsepower are 0 in every entry.
    /// </summary>
    static PowerAdder() {
        List = new List<PowerAdder>();
        //Street Powers
        List.Add(new PowerAdder(PowerAdderType.Nitrous, VehicleClass.Street, 1, 215f, 0f, 0f, 0f, 0f, 0));
        List.Add(new PowerAdder(PowerAdderType.Nitrous, VehicleClass.Street, 2, 330f, 0f, 0f, 0f, 0f, 0));
        List.Add(new PowerAdder(PowerAdderType.Nitrous, VehicleClass.Street, 3, 440f, 0f, 0f, 0f, 0f, 0));
        List.Add(new PowerAdder(PowerAdderType.Nitrous, VehicleClass.Street, 4, 550f, 0f, 0f, 0f, 0f, 0));
        List.Add(new PowerAdder(PowerAdderType.Nitrous, VehicleClass.Street, 5, 750f, 0f, 0f, 0f, 0f, 0));

        // Blower rows give a percentage and a PSI but no spool RPM. The turbo and centrifugal rows
        // below add a spool RPM that rises with stage.
        List.Add(new PowerAdder(PowerAdderType.Blower, VehicleClass.Street, 1, 0f, 25f, 0f, 0f, 0f, 8));
        List.Add(new PowerAdder(PowerAdderType.Blower, VehicleClass.Street, 2, 0f, 35f, 0f, 0f, 0f, 12));
        List.Add(new PowerAdder(PowerAdderType.Blower, VehicleClass.Street, 3, 0f, 45f, 0f, 0f, 0f, 16));
        List.Add(new PowerAdder(PowerAdderType.Blower, VehicleClass.Street, 4, 0f, 50f, 0f, 0f, 0f, 20));
        List.Add(new PowerAdder(PowerAdderType.Blower, VehicleClass.Street, 5, 0f, 55f, 0f, 0f, 0f, 45));

        List.Add(new PowerAdder(PowerAdderType.Turbo, VehicleClass.Street, 1, 0f, 25f, 0f, 0f, 1000f, 6));
        List.Add(new PowerAdder(PowerAdderType.Turbo, VehicleClass.Street, 2, 0f, 35f, 0f, 0f, 2000f, 8));
        List.Add(new PowerAdder(PowerAdderType.Turbo, VehicleClass.Street, 3, 0f, 45f, 0f, 0f, 3000f, 12));
        List.Add(new PowerAdder(PowerAdderType.Turbo, VehicleClass.Street, 4, 0f, 50f, 0f, 0f, 4000f, 15));
        List.Add(new PowerAdder(PowerAdderType.Turbo, VehicleClass.Street, 5, 0f, 55f, 0f, 0f, 5000f, 25));

        List.Add(new PowerAdder(PowerAdderType.Centrifugal, VehicleClass.Street, 1, 0f, 25f, 0f, 0f, 1000f, 8));
        List.Add(new PowerAdder(PowerAdderType.Centrifugal, VehicleClass.Street, 2, 0f, 35f, 0f, 0f, 1500f, 12));
        List.Add(new PowerAdder(PowerAdderType.Centrifugal, VehicleClass.Street, 3, 0f, 45f, 0f, 0f, 2000f, 16));
        List.Add(new PowerAdder(PowerAdderType.Centrifugal, VehicleClass.Street, 4, 0f, 50f, 0f, 0f, 2500f, 20));
        List.Add(new PowerAdder(PowerAdderType.Centrifugal, VehicleClass.Street, 5, 0f, 55f, 0f, 0f, 3000f, 25));

        //Pro Mod Powers
        List.Add(new PowerAdder(PowerAdderType.Nitrous, VehicleClass.ProMod, 1, 500f, 0f, 0f, 0f, 0f, 0));
        // ProMod rows reuse the street percentages and spool RPMs, but have larger nitrous gains
        // and a higher PSI at every stage.
        List.Add(new PowerAdder(PowerAdderType.Nitrous, VehicleClass.ProMod, 2, 700f, 0f, 0f, 0f, 0f, 0));
        List.Add(new PowerAdder(PowerAdderType.Nitrous, VehicleClass.ProMod, 3, 900f, 0f, 0f, 0f, 0f, 0));
        List.Add(new PowerAdder(PowerAdderType.Nitrous, VehicleClass.ProMod, 4, 1200f, 0f, 0f, 0f, 0f, 0));
        List.Add(new PowerAdder(PowerAdderType.Nitrous, VehicleClass.ProMod, 5, 1400f, 0f, 0f, 0f, 0f, 0));

        List.Add(new PowerAdder(PowerAdderType.Blower, VehicleClass.ProMod, 1, 0f, 25f, 0f, 0f, 0f, 30));
        List.Add(new PowerAdder(PowerAdderType.Blower, VehicleClass.ProMod, 2, 0f, 35f, 0f, 0f, 0f, 33));
        List.Add(new PowerAdder(PowerAdderType.Blower, VehicleClass.ProMod, 3, 0f, 45f, 0f, 0f, 0f, 40));
        List.Add(new PowerAdder(PowerAdderType.Blower, VehicleClass.ProMod, 4, 0f, 50f, 0f, 0f, 0f, 46));
        List.Add(new PowerAdder(PowerAdderType.Blower, VehicleClass.ProMod, 5, 0f, 55f, 0f, 0f, 0f, 55));

        List.Add(new PowerAdder(PowerAdderType.Turbo, VehicleClass.ProMod, 1, 0f, 25f, 0f, 0f, 1000f, 22));
        List.Add(new PowerAdder(PowerAdderType.Turbo, VehicleClass.ProMod, 2, 0f, 35f, 0f, 0f, 2000f, 24));
        List.Add(new PowerAdder(PowerAdderType.Turbo, VehicleClass.ProMod, 3, 0f, 45f, 0f, 0f, 3000f, 30));
        List.Add(new PowerAdder(PowerAdderType.Turbo, VehicleClass.ProMod, 4, 0f, 50f, 0f, 0f, 4000f, 35));
        List.Add(new PowerAdder(PowerAdderType.Turbo, VehicleClass.ProMod, 5, 0f, 55f, 0f, 0f, 5000f, 41));

        List.Add(new PowerAdder(PowerAdderType.Centrifugal, VehicleClass.ProMod, 1, 0f, 25f, 0f, 0f, 1000f, 12));
        List.Add(new PowerAdder(PowerAdderType.Centrifugal, VehicleClass.ProMod, 2, 0f, 35f, 0f, 0f, 1500f, 16));
        List.Add(new PowerAdder(PowerAdderType.Centrifugal, VehicleClass.ProMod, 3, 0f, 45f, 0f, 0f, 2000f, 20));
        List.Add(new PowerAdder(PowerAdderType.Centrifugal, VehicleClass.ProMod, 4, 0f, 50f, 0f, 0f, 2500f, 24));
        List.Add(new PowerAdder(PowerAdderType.Centrifugal, VehicleClass.ProMod, 5, 0f, 55f, 0f, 0f, 3000f, 28));

        //Funny Car Powers
        List.Add(new PowerAdder(PowerAdderType.Blower, VehicleClass.FunnyCar, 1, 0f, 25f, 0f, 0f, 0f, 53));
        // FunnyCar and TopFuel rows are identical apart from their class.
        List.Add(new PowerAdder(PowerAdderType.Blower, VehicleClass.FunnyCar, 2, 0f, 35f, 0f, 0f, 0f, 55));
        List.Add(new PowerAdder(PowerAdderType.Blower, VehicleClass.FunnyCar, 3, 0f, 45f, 0f, 0f, 0f, 57));
        List.Add(new PowerAdder(PowerAdderType.Blower, VehicleClass.FunnyCar, 4, 0f, 50f, 0f, 0f, 0f, 60));
        List.Add(new PowerAdder(PowerAdderType.Blower, VehicleClass.FunnyCar, 5, 0f, 55f, 0f, 0f, 0f, 65));

        //Top Fuel
        List.Add(new PowerAdder(PowerAdderType.Blower, VehicleClass.TopFuel, 1, 0f, 25f, 0f, 0f, 0f, 53));
        List.Add(new PowerAdder(PowerAdderType.Blower, VehicleClass.TopFuel, 2, 0f, 35f, 0f, 0f, 0f, 55));
        List.Add(new PowerAdder(PowerAdderType.Blower, VehicleClass.TopFuel, 3, 0f, 45f, 0f, 0f, 0f, 57));
        List.Add(new PowerAdder(PowerAdderType.Blower, VehicleClass.TopFuel, 4, 0f, 50f, 0f, 0f, 0f, 60));
        List.Add(new PowerAdder(PowerAdderType.Blower, VehicleClass.TopFuel, 5, 0f, 55f, 0f, 0f, 0f, 65));
    }

    public PowerAdderType Type { get; set; }

    public VehicleClass VehicleClass { get; set; }

    public int Stage { get; set; }

    public float AddedHorsepower { get; set; }

    public float AddedPercentage { get; set; }

    public float MaxPercentage { get; set; }

    public float MaxHorsepower { get; set; }

    public float SpoolRPM { get; set; }

    public float MaxPSI { get; set; }

    public float MaxPotential(float currentPower) {
        // The boost depends only on Type, VehicleClass, AddedHorsepower and MaxPSI.
        Debug.Log("CURRENT: " + currentPower);
        if (Type == PowerAdderType.Nitrous) {
            // Adds AddedHorsepower as a flat amount, with no scaling by current power.
            currentPower += AddedHorsepower;
        }
        else if (Type == PowerAdderType.Turbo) {
            // Turbo adds MaxPSI/20 of the base power: 500 at 12 PSI gives 500 + 500 × .6 = 800.
            currentPower += currentPower * (MaxPSI / 20f);
        }
        else if (Type == PowerAdderType.Blower && VehicleClass != VehicleClass.TopFuel && VehicleClass != VehicleClass.FunnyCar) {
            // Blowers outside TopFuel and FunnyCar divide by 27: street stage 5 at 45 PSI turns
            // 500 into 500 + 500 × 45/27 ≈ 1333.3.
            currentPower += currentPower * (MaxPSI / 27f);
        }
        else if (Type == PowerAdderType.Blower) {
            // TopFuel and FunnyCar blowers divide by 24: stage 1 at 53 PSI turns 1000 into about
            // 3208.3.
            currentPower += currentPower * (MaxPSI / 24f);
        }
        // Centrifugal, and any type not matched above, falls through every branch and returns the
        // base power unchanged.
        Debug.Log("Max Potential: " + currentPower);
        return currentPower;
    }
}
