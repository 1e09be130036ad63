/*
 * Describes a racer: first and last name, rank, territory, a stored vehicle index for each class,
 * and a display color picked from a small numbered palette. The full constructor copies the
 * numbers as given, then turns the color number into a color through SetColor and the territory
 * number into an enum through a switch over the four Territory values. Full builds the name shown
 * to the player. ResourceName turns the index stored for a vehicle class into a resource string
 * through Vehicle.GetResourceStringByIndex. BaseColor is excluded from JSON, so only the names and
 * numeric fields are serialized.
 */
using UnityEngine;
using Newtonsoft.Json;
using UnityEngine.Analytics;

public class Name {
    public Name() {
    }

    public Name(string first, string last) {
        First = first;
        Last = last;
    }

    public Name(string first, string last, int rank, int territory, int territoryRank,
        int streetCar, int proMod, int funnyCar, int topFuel, int baseColor) {

        First = first;
        Last = last;
        Rank = rank;
        TerritoryRank = territoryRank;
        StreetCar = streetCar;
        ProMod = proMod;
        FunnyCar = funnyCar;
        TopFuel = topFuel;
        SetColor(baseColor);

        // A territory number that matches none of the four cases leaves Territory at the enum's
        // default value.
        switch (territory) {
            case ((int) Territory.NORTH):
                Territory = Territory.NORTH;
                break;
            case ((int) Territory.SOUTH):
                Territory = Territory.SOUTH;
                break;
            case ((int) Territory.EAST):
                Territory = Territory.EAST;
                break;
            case ((int) Territory.WEST):
                Territory = Territory.WEST;
                break;
        }
    }

    public string First { get; set; }

    public string Last { get; set; }

    public int Rank { get; set; }

    public int StreetCar { get; set; }

    public int ProMod { get; set; }

    public int FunnyCar { get; set; }

    public int TopFuel { get; set; }

    [JsonIgnore]
    public UnityEngine.Color BaseColor { get; set; }

    public int TerritoryRank { get; set; }

    public Territory Territory { get; set; }


    public string Full {
        get {
            // The test compares with the empty string, so "You" is returned only when both parts
            // are exactly empty. Otherwise the parts are joined with one space, so First "A" and
            // an empty Last give "A ".
            if (First == string.Empty && Last == string.Empty) {
                return "You";
            }
            return First + " " + Last; 
        }
    }

    public string ResourceName(VehicleClass vehicleClass) {
        switch (vehicleClass) {
            case(VehicleClass.TopFuel):
                return Vehicle.GetResourceStringByIndex(TopFuel, vehicleClass);
            case (VehicleClass.ProMod):
                return Vehicle.GetResourceStringByIndex(ProMod, vehicleClass);
            case (VehicleClass.FunnyCar):
                return Vehicle.GetResourceStringByIndex(FunnyCar, vehicleClass);
            // Any class other than the three named above, Street included, uses the StreetCar
            // index.
            default:
                return Vehicle.GetResourceStringByIndex(StreetCar, vehicleClass);
        }
    } 

    /// <summary>
    /// Numbers 0 to 10 map to fixed colors: 2 is a darker red, 5 and 6 are dark and light greys, 7
    /// is a darker green and 8 is a blue-green. Any other number leaves BaseColor unchanged.
    /// </summary>
    public void SetColor(int baseColor) {
        switch (baseColor) {
            case (0):
                BaseColor = UnityEngine.Color.black;
                break;
            case (1):
                BaseColor = UnityEngine.Color.red;
                break;
            case (2):
                BaseColor = new UnityEngine.Color(.8f, 0, 0);
                break;
            case (3):
                BaseColor = UnityEngine.Color.blue;
                break;
            case (4):
                BaseColor = UnityEngine.Color.green;
                break;
            case (5):
                BaseColor = new UnityEngine.Color(.3f, .3f, .3f);
                break;
            case (6):
                BaseColor = new UnityEngine.Color(.6f, .6f, .6f);
                break;
            case (7):
                BaseColor = new UnityEngine.Color(0, .6f, 0);
                break;
            case (8):
                BaseColor = new UnityEngine.Color(0,.6f,.6f);
                break;
            case (9):
                BaseColor = UnityEngine.Color.yellow;
                break;
            case (10):
                BaseColor = UnityEngine.Color.white;
                break;
        }
    }
    
}
