/*
 * Runs the cloud save against a local CloudServer and checks what reaches it. The constructor sets
 * up a new game, a sponsor, two settings and the current vehicle's saved keys, then builds the UI
 * whose popup label reports the outcome. One test checks every posted key and value, and the other
 * checks the message shown when nothing is listening.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class CloudSaveTests
{
    readonly UIController ui;

    public CloudSaveTests()
    {
        Scene.SaveGame("StreetCar02", 1000, 25);
        PlayerPrefs.SetInt("Sponsor_BangShift.com", 1);
        PlayerPrefs.SetInt("EnableSound", 0);
        PlayerPrefs.SetString("RacerName", "Sam");
        Vehicle car = GameState.CurrentVehicle;
        car.LoadUserData(car.key);
        car.Save();
        foreach (string key in new[] { "Color", "Dial", "Hood", "Spoiler", "Wheelset", "_TireState" })
        {
            PlayerPrefs.SetString(car.resourceName + key, key.ToLower());
        }
        ui = Scene.UI();
    }

    [Fact]
    public void SavePostsEverySavedKeyToTheCloud()
    {
        CloudServer server = new CloudServer(Scene.FreePort());
        server.Start();
        try
        {
            Scene.Cloud(server.Url).Save();
        }
        finally
        {
            // Stopping in finally means a Save that throws still stops the server before the
            // asserts run.
            server.Stop();
        }

        Assert.Equal("Data saved to cloud", ui.popupLabel.text);
        Dictionary<string, string> saved = server.Saved[string.Empty];
        Assert.Equal("1", saved["Sponsor_BangShift.com"]);
        Assert.Equal("0", saved["EnableSound"]);
        Assert.Equal("Sam", saved["RacerName"]);
        Assert.Equal("25", saved["Gold"]);
        Assert.Equal("1000", saved["CashString"]);
        Assert.Equal("StreetCar02", saved["CurrentVehicle"]);
        // These ten keys under the vehicle's name, plus the six checked above, make the sixteen
        // counted at the end.
        foreach (string key in new[] { "", "_EngineState", "_TireState", "Modifications", "Color", "Tune", "Dial", "Hood", "Spoiler", "Wheelset" })
        {
            Assert.True(saved.ContainsKey("StreetCar02" + key), key);
        }
        Assert.Equal(PlayerPrefs.GetString("StreetCar02Tune"), saved["StreetCar02Tune"]);
        Assert.False(saved.ContainsKey("Rated"));
        Assert.Equal(16, saved.Count);
    }

    [Fact]
    public void WithNoServerThePlayerIsToldTheDataWasNotSaved()
    {
        // With no server on the port, the post fails and only the popup text shows it.
        Scene.Cloud("http://127.0.0.1:" + Scene.FreePort() + "/").Save();
        Assert.Equal("Data not saved to cloud", ui.popupLabel.text);
    }
}
