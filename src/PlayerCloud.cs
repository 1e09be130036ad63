/*
 * Uploads a snapshot of saved player preferences to the address in cloudUrl. Save gathers
 * preference values through ExtractPlayerPrefs and wraps them in a CloudPost. It posts the JSON as
 * UTF-8 bytes with WWW and starts a coroutine that waits for the response. The coroutine then
 * shows a success or failure message through UIController. The static Instance points at the most
 * recently constructed component.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;

public class PlayerCloud : MonoBehaviour {
    private static PlayerCloud _instance;

    public PlayerCloud() {
        _instance = this;
    }

    public static PlayerCloud Instance {
        get { return _instance; }
    }

    /// <summary>
    /// The cloud's address, set in the inspector.
    /// </summary>
    public string cloudUrl;

    // Use this for initialization
    void Start() {

    }

    public void Save() {
        // Only Data is set; the other CloudPost fields are serialized with their default values.
        CloudPost post = new CloudPost();
        post.Data = ExtractPlayerPrefs();
        WWW www = new WWW(cloudUrl, Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(post)));
        StartCoroutine(WaitForRequest(www, DisplayResult));
    }

    private void DisplayResult(string message) {
        UIController.Instance.PopMessage(message, true);
    }

    IEnumerator WaitForRequest(WWW www, Action<string> callback) {
        // Yielding the WWW object suspends the coroutine until the request finishes; a null error
        // counts as success.
        yield return www;

        if (www.error == null) {
            callback("Data saved to cloud");
        }
        else {
            callback("Data not saved to cloud");
        }
    }

    public Dictionary<string, string> ExtractPlayerPrefs() {
        // The array is sized for the 21 fixed keys below. Each owned vehicle then grows it by
        // exactly the 10 keys added for that vehicle, so no slot is left empty.
        DataItem[] items = new DataItem[21];
        Dictionary<string, string> itemResult = new Dictionary<string, string>();

        int counter = 0;

        items[counter++] = GetDataItem("Sponsor_YellowBullet.com");
        items[counter++] = GetDataItem("Sponsor_BangShift.com");
        items[counter++] = GetDataItem("Sponsor_RaceIQ.com");
        items[counter++] = GetDataItem("TutorialComplete");
        items[counter++] = GetDataItem("Camera");
        items[counter++] = GetDataItem("Rated");
        items[counter++] = GetDataItem("FirstLoad");
        items[counter++] = GetDataItem("TotalLoads");
        items[counter++] = GetDataItem("EnableGooglePlay");
        items[counter++] = GetDataItem("EnableSound");
        items[counter++] = GetDataItem("EnableErrorLogging");
        items[counter++] = GetDataItem("EnableAds");
        items[counter++] = GetDataItem("RaceCount");
        items[counter++] = GetDataItem("IsMember");
        items[counter++] = GetDataItem("CareerProgress");
        items[counter++] = GetDataItem("Gold");
        items[counter++] = GetDataItem("CurrentVehicle");
        items[counter++] = GetDataItem("RacerName");
        items[counter++] = GetDataItem("GoldCheck");
        items[counter++] = GetDataItem("CashString");
        items[counter++] = GetDataItem("CashCheck");

        foreach (Vehicle vehicle in Vehicle.Vehicles) {
            // A vehicle counts as owned when its resource-name preference reads "1".
            if (GetPlayerPref(vehicle.resourceName) == "1") {
                items = ResizeArray(items, items.Length + 10);

                items[counter++] = GetDataItem(vehicle.resourceName);
                items[counter++] = GetDataItem(vehicle.resourceName + "_EngineState");
                items[counter++] = GetDataItem(vehicle.resourceName + "_TireState");
                items[counter++] = GetDataItem(vehicle.resourceName + "Modifications");
                items[counter++] = GetDataItem(vehicle.resourceName + "Color");
                items[counter++] = GetDataItem(vehicle.resourceName + "Tune");
                items[counter++] = GetDataItem(vehicle.resourceName + "Dial");
                items[counter++] = GetDataItem(vehicle.resourceName + "Hood");
                items[counter++] = GetDataItem(vehicle.resourceName + "Spoiler");
                items[counter++] = GetDataItem(vehicle.resourceName + "Wheelset");
            }
        }

        foreach (DataItem item in items) {
            // Keys with no stored preference have null Data and are left out of the result.
            if (item.Data != null) {
                itemResult.Add(item.Name, item.Data);
            }
        }

        return itemResult;
    }

    public DataItem GetDataItem(string name) {
        return new DataItem(name, GetPlayerPref(name));
    }

    /// <summary>
    /// A key missing from PlayerPrefs yields null. For a present key whose string read comes back
    /// empty, the key is read again as an int, so a stored int 3 is returned as "3".
    /// </summary>
    public string GetPlayerPref(string name) {
        return PlayerPrefs.HasKey(name) ? (
            PlayerPrefs.GetString(name) == string.Empty ? PlayerPrefs.GetInt(name).ToString() : PlayerPrefs.GetString(name) 
        ) : null;
    }

    DataItem[] ResizeArray(DataItem[] current, int newSize) {
        // Copies the existing entries into the front of a new array; newSize must be at least
        // current.Length.
        DataItem[] result = new DataItem[newSize];

        for (int i = 0; i < current.Length; i++) {
            result[i] = current[i];
        }

        return result;
    }
}
