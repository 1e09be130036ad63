// The start: plays Unity's part for the game's scripts. It writes a saved game, makes the objects
// a scene would hold (Scene), sends Unity's messages, makes the taps a player would and prints what
// each changed.
using System;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Joins the label and value with string concatenation, so a null value prints as nothing after
    /// the colon.
    /// </summary>
    static void Show(string what, object value) { Console.WriteLine("  " + what + ": " + value); }

    public static void Main()
    {
        // SaveGame clears PlayerPrefs first, so this run starts from 60000 cash and 500 gold with
        // "StreetCar02" as the current car, whatever an earlier run saved.
        Scene.SaveGame("StreetCar02", 60000, 500);
        PlayerPrefs.SetInt("Sponsor_RaceIQ.com", 1);
        PlayerPrefs.SetInt("EnableSound", 1);
        // The UI object is kept so its popup label can be read after the tune purchase and after
        // the cloud save.
        UIController ui = Scene.UI();

        Console.WriteLine("== Style the car");
        ApplyVehicleStyle car = Scene.Car("StreetCar02");
        // The wrap string follows TextureScaler's "texture|scaleX|scaleY|offsetX|offsetY" layout,
        // which here means texture "White", tiling (2, 2) and offset (0.25, 0).
        Style style = new Style { Hood = "Scoop", Spoiler = "Wing", Wheels = "11", Color = Color.red, HasZoomies = true,
            HasParachutes = true, HasWheelieBar = true, hasBeadLocks = true, hasSlicks = true, hasColoredFronts = true,
            frontWheelColor = Color.yellow, beadLockColor = Color.black, isExtraGloss = true, wrapData = "White|2|2|0.25|0" };
        car.SetAccessories(style);
        // Goes over the children of "Car", where Scene.Car placed the four hoods, two spoilers,
        // parachutes, body, roll bar, scoops and driver, and reports which ones SetAccessories
        // left active.
        foreach (Transform part in car.transform.Find("Car")) Show(part.name, part.gameObject.activeSelf ? "shown" : "hidden");
        Show("zoomies", car.zoomies.activeSelf);
        Show("side exit", car.sideExit.activeSelf);
        Show("wheelie bar", car.wheelieBars.activeSelf);
        // The tyre material is read from slot 1 of the renderer on the holder's first child, which
        // is the wheel model loaded from Resources in Scene.Car.
        Show("rear left wheel", car.leftRearHolder.GetComponent<Wheel>().model.name + " with " + car.leftRearHolder.GetComponent<Wheel>().model.transform.childCount + " bead lock, tyre " + car.leftRearHolder.transform.GetChild(0).GetComponent<Renderer>().sharedMaterials[1].name);
        // Slot 0 of the body is where Scene.Car put the wrap material.
        Show("wrap", car.bodyRenderer.sharedMaterials[0].GetTexture("_WrapTex").name + " scaled " + car.bodyRenderer.sharedMaterials[0].GetTextureScale("_WrapTex"));
        // Slot 1 holds the shared paint material, which is also the material the style writes
        // colour to.
        Show("body colour", car.Color + ", reflection map " + car.bodyRenderer.sharedMaterials[1].GetTexture("_ReflectionMap").name);

        Console.WriteLine("== Repaint the car");
        car.SetColor(Color.blue);
        car.SetRollbarColor(Color.white);
        car.ShowDriver(false);
        Show("body colour", car.Color);
        Show("roll bar colour", car.RollBarColor);
        Show("driver", car.driver.activeSelf ? "shown" : "hidden");

        Console.WriteLine("== Open the tune screen");
        TuneScreen tune = Scene.TuneScreen();
        // The screen was built inactive, so this call is what sends OnEnable. The frame after it
        // runs before any label is read.
        tune.gameObject.SetActive(true);
        Host.Frame();
        Show("page", tune.currentLabel.text + " (next: " + tune.nextLabel.text + ")");
        Show("rear ratio", tune.rearRatio.Value.ToString("0.00"));
        Show("tune price", tune.customeTuneCashCost.text + " or " + tune.customeTuneGoldCost.text + " gold");
        Show("transmission block", tune.transmissionBlock.activeSelf ? "up" : "down");
        tune.NextPage();
        Show("turned the page to", tune.currentLabel.text);
        // Cash is printed right after the purchase so the amount taken can be read off.
        tune.BuyTransmission();
        Show("bought the transmission; block", tune.transmissionBlock.activeSelf ? "up" : "down");
        Show("cash", GameState.Cash);
        tune.BuyTune();
        // The rear ratio is printed before and after the purchase so the change the tune makes can
        // be compared.
        Show("bought a tune for " + GameState.CurrentVehicle.TotalPower + " hp; rear ratio", tune.rearRatio.Value.ToString("0.00"));
        Show("popup", ui.popupLabel.text);
        tune.ClearTune();
        Show("clear tune", tune.clearTuneLabel.text);
        // ClearTune is called twice, and the label is printed in between to show the state after
        // the first call.
        tune.ClearTune();
        Show("cleared; rear ratio", tune.rearRatio.Value.ToString("0.00") + ", label " + tune.clearTuneLabel.text);
        tune.Close();
        Show("closed; camera may switch", ui.garageCamera.GetComponent<CameraRotate>().allowSwitching);

        Console.WriteLine("== Slider, bar meter and blink");
        TuningSlider slider = Scene.Slider(0f, 10f);
        // The slider's range is 0 to 10, and its value is set to the halfway point before the
        // first frame.
        slider.mySlider.value = 0.5f;
        Host.Frame();
        slider.Increase();
        slider.ValueChange();
        Show("slider", slider.valueLabel.text + ", fill " + slider.fillTexture.width);
        BarMeter meter = Scene.BarMeter();
        Host.Frame();
        meter.SetValue(0.8f);
        Show("bar", meter.foreground.width + " wide, " + meter.foreground.color);
        GameObject light = new GameObject("Light");
        light.AddComponent<Blink>().delay = 0.5f;
        for (int i = 0; i < 3; i++)
        {
            // The first frame is given 0 and the next two are given 0.5, which is the same as the
            // delay set on Blink.
            Host.Frame(i == 0 ? 0f : 0.5f);
            Show("blink at " + Time.time + "s", light.transform.localScale);
        }

        Console.WriteLine("== Combine meshes");
        Scene.MeshParent();
        Host.Frame();
        // The name joins the parent's name "Crates" with the text of the shader both quads share,
        // followed by "Mesh Parent".
        GameObject combined = GameObject.Find("Combined Crates Diffuse (UnityEngine.Shader) Mesh Parent");
        Mesh mesh = combined.transform.GetChild(0).GetComponent<MeshFilter>().sharedMesh;
        // Each source quad has four vertices, so the count shows how the two were merged.
        Show("combined", mesh.vertices.Length + " vertices, original gone: " + (GameObject.Find("Crates") == null));

        Console.WriteLine("== Save to the cloud");
        // FreePort picks a loopback port that was free when checked.
        CloudServer server = new CloudServer(Scene.FreePort());
        server.Start();
        Scene.Cloud(server.Url).Save();
        Show("popup", ui.popupLabel.text);
        Show("keys kept by the cloud", server.Saved[string.Empty].Count);
        // The server is stopped only after its stored keys have been counted.
        server.Stop();
    }
}
