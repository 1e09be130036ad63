using UnityEngine;

/// <summary>
/// The game's save: strings kept in PlayerPrefs and written out at once.
/// </summary>
public static class DataStore {
    public static string GetString(string key, string defaultValue) {
        return PlayerPrefs.GetString(key, defaultValue);
    }

    public static void SetString(string key, string value) {
        PlayerPrefs.SetString(key, value);
        PlayerPrefs.Save();
    }
}
