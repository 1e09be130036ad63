/*
 * A price list of the parts the tune screen sells, filled in once by the static constructor the
 * first time the type is used, and looked up only by name. Each row pairs an id with a name, a
 * vehicle class and a cash cost. The three adjustable parts carry VehicleClass.None. Each
 * controller name is listed once per class, so the same name can mean four different parts.
 * CurveControl builds names such as "6-Way Fuel Controller", looks each one up for the car's class
 * and passes the id to HasModificationInstalled.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A part that the tune screen sells. The static table holds the class-free adjustable parts and
/// the 3-, 6- and 8-way controllers of each class.
/// </summary>
public class Modification {
    /// <summary>
    /// Public and assignable, so any code can replace or change the table that both lookups search.
    /// </summary>
    public static List<Modification> List;

    public Modification(int id, string name, VehicleClass vehicleClass, int cost) {
        this.id = id;
        this.name = name;
        this.vehicleClass = vehicleClass;
        this.cost = cost;
    }

    /// <summary>
    /// Ids run from 1 to 39 in this table with no repeats, so an id alone names one row even where
    /// names repeat.
    /// </summary>
    public int id;

    public int cost;

    /// <summary>
    /// Name and class are private, so the two GetByName overloads are the only way to match on
    /// them.
    /// </summary>
    string name;

    VehicleClass vehicleClass;

    /// <summary>
    /// The first part of that name, or null.
    /// </summary>
    public static Modification GetByName(string name) {
        // Ignores the class and returns the earliest row in list order, or null if no row has the
        // name. For example, "3-Way Fuel Controller" finds id 10, the Street row, even though
        // ProMod, FunnyCar and TopFuel rows share that name.
        return List.Find(m => m.name == name);
    }

    /// <summary>
    /// The part of that name for the class, or null.
    /// </summary>
    public static Modification GetByName(string name, VehicleClass vehicleClass) {
        // Each name and class pair appears at most once in the table, so this returns that row or
        // null. Asking for an adjustable part with a racing class finds nothing, because those
        // parts are stored under VehicleClass.None.
        return List.Find(m => m.name == name && m.vehicleClass == vehicleClass);
    }

    static Modification() {
        List = new List<Modification>();
        // The rows are added in id order, so the first match by name is also the lowest id with
        // that name.
        List.Add(new Modification(1, "Adjustable Transmission", VehicleClass.None, 7500));
        List.Add(new Modification(2, "Adjustable Suspension", VehicleClass.None, 5000));
        List.Add(new Modification(3, "Adjustable Computer", VehicleClass.None, 4000));

        //Street controllers
        List.Add(new Modification(4, "3-Way Nitrous/Boost Controller", VehicleClass.Street, 2500));
        // Within each class, the ids come in groups of three: boost, then timing, then fuel, each
        // as 3-, 6- and 8-way.
        List.Add(new Modification(5, "6-Way Nitrous/Boost Controller", VehicleClass.Street, 5000));
        List.Add(new Modification(6, "8-Way Nitrous/Boost Controller", VehicleClass.Street, 8000));
        List.Add(new Modification(7, "3-Way Timing Controller", VehicleClass.Street, 2500));
        List.Add(new Modification(8, "6-Way Timing Controller", VehicleClass.Street, 5000));
        List.Add(new Modification(9, "8-Way Timing Controller", VehicleClass.Street, 8000));
        List.Add(new Modification(10, "3-Way Fuel Controller", VehicleClass.Street, 2500));
        List.Add(new Modification(11, "6-Way Fuel Controller", VehicleClass.Street, 5000));
        List.Add(new Modification(12, "8-Way Fuel Controller", VehicleClass.Street, 8000));

        //ProMod controllers
        List.Add(new Modification(13, "3-Way Nitrous/Boost Controller", VehicleClass.ProMod, 5000));
        // ProMod controllers cost twice the Street price: 2500 becomes 5000, and 8000 becomes
        // 16000.
        List.Add(new Modification(14, "6-Way Nitrous/Boost Controller", VehicleClass.ProMod, 10000));
        List.Add(new Modification(15, "8-Way Nitrous/Boost Controller", VehicleClass.ProMod, 16000));
        List.Add(new Modification(16, "3-Way Timing Controller", VehicleClass.ProMod, 5000));
        List.Add(new Modification(17, "6-Way Timing Controller", VehicleClass.ProMod, 10000));
        List.Add(new Modification(18, "8-Way Timing Controller", VehicleClass.ProMod, 16000));
        List.Add(new Modification(19, "3-Way Fuel Controller", VehicleClass.ProMod, 5000));
        List.Add(new Modification(20, "6-Way Fuel Controller", VehicleClass.ProMod, 10000));
        List.Add(new Modification(21, "8-Way Fuel Controller", VehicleClass.ProMod, 16000));

        //FunnyCar controllers
        List.Add(new Modification(22, "3-Way Nitrous/Boost Controller", VehicleClass.FunnyCar, 7500));
        // FunnyCar controllers cost three times the Street price: 2500 becomes 7500, and 8000
        // becomes 24000.
        List.Add(new Modification(23, "6-Way Nitrous/Boost Controller", VehicleClass.FunnyCar, 15000));
        List.Add(new Modification(24, "8-Way Nitrous/Boost Controller", VehicleClass.FunnyCar, 24000));
        List.Add(new Modification(25, "3-Way Timing Controller", VehicleClass.FunnyCar, 7500));
        List.Add(new Modification(26, "6-Way Timing Controller", VehicleClass.FunnyCar, 15000));
        List.Add(new Modification(27, "8-Way Timing Controller", VehicleClass.FunnyCar, 24000));
        List.Add(new Modification(28, "3-Way Fuel Controller", VehicleClass.FunnyCar, 7500));
        List.Add(new Modification(29, "6-Way Fuel Controller", VehicleClass.FunnyCar, 15000));
        List.Add(new Modification(30, "8-Way Fuel Controller", VehicleClass.FunnyCar, 24000));

        //TopFuel controllers
        List.Add(new Modification(31, "3-Way Nitrous/Boost Controller", VehicleClass.TopFuel, 7500));
        // TopFuel repeats the FunnyCar prices row for row.
        List.Add(new Modification(32, "6-Way Nitrous/Boost Controller", VehicleClass.TopFuel, 15000));
        List.Add(new Modification(33, "8-Way Nitrous/Boost Controller", VehicleClass.TopFuel, 24000));
        List.Add(new Modification(34, "3-Way Timing Controller", VehicleClass.TopFuel, 7500));
        List.Add(new Modification(35, "6-Way Timing Controller", VehicleClass.TopFuel, 15000));
        List.Add(new Modification(36, "8-Way Timing Controller", VehicleClass.TopFuel, 24000));
        List.Add(new Modification(37, "3-Way Fuel Controller", VehicleClass.TopFuel, 7500));
        List.Add(new Modification(38, "6-Way Fuel Controller", VehicleClass.TopFuel, 15000));
        List.Add(new Modification(39, "8-Way Fuel Controller", VehicleClass.TopFuel, 24000));
    }
}
