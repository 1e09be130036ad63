using UnityEngine;

/// <summary>
/// The player's balances and current car, read from the save, and territories set from HomeTerritory.
/// </summary>
public static class GameState {
    public static int Cash {
        get { return int.Parse(DataStore.GetString("CashString", "0")); }
    }

    public static int Gold {
        get { return PlayerPrefs.GetInt("Gold"); }
    }

    public static void SpendCash(int amount) {
        DataStore.SetString("CashString", (Cash - amount).ToString());
    }

    public static void SpendGold(int amount) {
        PlayerPrefs.SetInt("Gold", Gold - amount);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Saved under "CurrentVehicle" as the car's resource name.
    /// </summary>
    public static Vehicle CurrentVehicle {
        get { return Vehicle.GetByResourceName(PlayerPrefs.GetString("CurrentVehicle")); }
    }

    public static string CurrentVehicleKey {
        get { return CurrentVehicle.key; }
    }

    /// <summary>
    /// The RPM samples of the last run. Nothing records a run yet, so it starts empty.
    /// </summary>
    public static float[] LastDataLog = new float[0];

    /// <summary>
    /// The other three territories follow home in the enum's order, so each one is used once.
    /// </summary>
    public static Territory HomeTerritory = Territory.NORTH;

    public static Territory FirstOtherTerritory {
        get { return OtherTerritory(1); }
    }

    public static Territory SecondOtherTerritory {
        get { return OtherTerritory(2); }
    }

    public static Territory RivalTerritory {
        get { return OtherTerritory(3); }
    }

    static Territory OtherTerritory(int offset) {
        return (Territory)(((int)HomeTerritory - 1 + offset) % 4 + 1);
    }
}
