// Plays Unity's part: makes in code the objects that a scene would hold and sets the fields that
// the inspector would set. The example and the tests build their objects here.
using System.Net;
using System.Net.Sockets;
using UnityEngine;

public static class Scene
{
    /// <summary>A saved game to start from, so that an earlier run's save changes nothing.</summary>
    public static void SaveGame(string currentVehicle, int cash, int gold)
    {
        // Everything is deleted first, so no key from an earlier run stays behind next to the new
        // ones.
        PlayerPrefs.DeleteAll();
        // Cash is stored as a string under "CashString", because GameState.Cash reads it back with
        // int.Parse. Gold is stored as an int.
        PlayerPrefs.SetString("CashString", cash.ToString());
        PlayerPrefs.SetInt("Gold", gold);
        PlayerPrefs.SetString("CurrentVehicle", currentVehicle);
        // Also stores a flag of 1 under the car's own resource name.
        PlayerPrefs.SetInt(currentVehicle, 1);
        // Writes the prefs out before any component reads them.
        PlayerPrefs.Save();
    }

    public static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        // The child is attached through transform.parent, so each helper below builds a named tree
        // under its parent.
        child.transform.parent = parent.transform;
        return child;
    }

    public static T Add<T>(GameObject parent, string name) where T : Component, new()
    {
        // Returns the component, not the object. Its gameObject is the new child called name.
        return Child(parent, name).AddComponent<T>();
    }

    static MeshRenderer Renderer(GameObject parent, string name, params Material[] materials)
    {
        MeshRenderer renderer = Add<MeshRenderer>(parent, name);
        // The materials are placed in the slots in the order given. The style and TextureScaler
        // read these slots by index.
        renderer.sharedMaterials = materials;
        return renderer;
    }

    public static UIController UI()
    {
        GameObject ui = new GameObject("UI Root");
        UIController controller = ui.AddComponent<UIController>();
        controller.popupLabel = Add<UILabel>(ui, "Popup");
        // The label's own object is the popup, so showing the popup shows the label too.
        controller.popup = controller.popupLabel.gameObject;
        controller.popup.SetActive(false);
        controller.buyGoldScreen = Child(ui, "Buy Gold");
        controller.buyGoldScreen.SetActive(false);
        controller.garageCamera = Add<CameraRotate>(ui, "Garage Camera").gameObject;
        // The three 1x1 cube maps are given names only, so printed material properties show which
        // one was used.
        controller.matteCubeMap = new Texture2D(1, 1) { name = "Matte Cube" };
        controller.chromeCubeMap = new Texture2D(1, 1) { name = "Chrome Cube" };
        controller.normalCubeMap = new Texture2D(1, 1) { name = "Normal Cube" };
        return controller;
    }

    /// <summary>An instantiated car, laid out as ApplyVehicleStyle expects.</summary>
    public static ApplyVehicleStyle Car(string resourceName)
    {
        // The root is named like an instantiated copy of the resource, with "(Clone)" appended.
        GameObject root = new GameObject(resourceName + "(Clone)");
        GameObject car = Child(root, "Car");
        // This one Material instance goes on all four hoods, slot 1 of the body and slot 0 of the
        // scoops.
        Material paint = new Material(Shader.Find("BEFFIO/Car Paint")) { name = "Paint" };
        Renderer(car, "Hood_Stock", paint);
        Renderer(car, "Hood_Scoop", paint);
        Renderer(car, "Hood_Cowl", paint);
        Renderer(car, "Hood_Supercharger", paint);
        // Each spoiler gets its own material instead of the shared paint.
        Renderer(car, "Spoiler_Stock", new Material(Shader.Find("BEFFIO/Car Paint")) { name = "Spoiler" });
        Renderer(car, "Spoiler_Wing", new Material(Shader.Find("Standard")) { name = "Carbon" });
        Child(car, "ParachuteSystem");
        ApplyVehicleStyle style = root.AddComponent<ApplyVehicleStyle>();
        // The body's first slot carries the wrap and the paint is in slot 1.
        style.bodyRenderer = Renderer(car, "Body", new Material(Shader.Find("Standard")) { name = "Wrap" }, paint);
        // Index 1 points at the paint slot of the body set up just above.
        style.materialIndex = 1;
        style.useAlternativeMaterial = true;
        // An empty "Body_Wrap" child is placed under the body renderer.
        Child(style.bodyRenderer.gameObject, "Body_Wrap");
        style.mainMaterial = paint;
        style.rollBar = Renderer(car, "RollBar", new Material(Shader.Find("Standard")) { name = "Roll Bar" });
        style.bodyParts = new[] { Renderer(car, "Scoops", paint, new Material(Shader.Find("Standard")) { name = "Chrome" }).gameObject };
        style.wrapParts = new GameObject[0];
        style.driver = Child(car, "Driver");
        foreach (string holder in new[] { "wheelFL", "wheelFR", "wheelRL", "wheelRR" })
        {
            GameObject wheel = Add<Wheel>(root, holder).gameObject;
            ((GameObject)Object.Instantiate(Resources.Load("01Whl Drag " + holder.Substring(5)))).transform.parent = wheel.transform;
        }
        GameObject exhausts = Child(root, "Exhausts");
        // The zoomies and the side exit are siblings under one "Exhausts" object on the root.
        style.zoomies = Child(exhausts, "Zoomies");
        style.sideExit = Child(exhausts, "SideExit");
        style.wheelieBars = Renderer(root, "WheelieBar", new Material(Shader.Find("Standard"))).gameObject;
        // The single wheelie bar is a child of the wheelie bar renderer.
        Child(style.wheelieBars, "SingleWheelieParent");
        return style;
    }

    static TuningSlider Slider(GameObject parent, string name, float min, float max)
    {
        TuningSlider slider = Add<TuningSlider>(parent, name);
        slider.minRatio = min;
        slider.maxRatio = max;
        slider.mySlider = slider.gameObject.AddComponent<UISlider>();
        slider.valueLabel = Add<UILabel>(slider.gameObject, "Value");
        slider.fillTexture = Add<UISprite>(slider.gameObject, "Fill");
        slider.backgroundTexture = Add<UISprite>(slider.gameObject, "Background");
        // Only the background is given a width, 200. The fill keeps its default.
        slider.backgroundTexture.width = 200;
        return slider;
    }

    public static TuningSlider Slider(float min, float max)
    {
        // Each call makes its own parent object, so sliders from separate calls do not share a
        // tree.
        return Slider(new GameObject("Slider Panel"), "Slider", min, max);
    }

    static GameObject[] Pages(GameObject parent, params string[] names)
    {
        GameObject[] pages = new GameObject[names.Length];
        // Array positions match the order of the names, and the code below uses those positions as
        // indices.
        for (int i = 0; i < names.Length; i++) pages[i] = Child(parent, names[i]);
        return pages;
    }

    // A purchase block beside the controls that it hides until the part is bought.
    static GameObject Block(GameObject page, string name)
    {
        // For "Buy Transmission" this makes "Buy Transmission Panel", holding "Buy Transmission
        // Controls" and the returned "Buy Transmission".
        GameObject panel = Child(page, name + " Panel");
        Child(panel, name + " Controls");
        return Child(panel, name);
    }

    static CurveControl Curve(GameObject parent, string name, CurveToControl curve)
    {
        CurveControl control = Add<CurveControl>(parent, name);
        control.curve = curve;
        control.points = new UISlider[8];
        // Always eight points, "Point 1" to "Point 8". CurveControl.Refresh shows only the first
        // 3, 6 or 8 of them, depending on the installed controller, and none if no controller is
        // installed.
        for (int i = 0; i < 8; i++) control.points[i] = Add<UISlider>(control.gameObject, "Point " + (i + 1));
        return control;
    }

    /// <summary>The tune screen, built inactive; activating it sends OnEnable.</summary>
    public static TuneScreen TuneScreen()
    {
        GameObject root = new GameObject("Tune Screen");
        // Unity gives a component added to an inactive object no Awake or OnEnable, so the
        // screen's fields are all set before it first runs.
        root.SetActive(false);
        TuneScreen screen = root.AddComponent<TuneScreen>();
        GameObject pages = Child(root, "Pages");
        // The street pages in order are 0 Drivetrain, 1 Launch, 2 Suspension, 3 Boost Control, 4
        // Fuel, 5 Timing and 6 Help.
        screen.streetPages = Pages(pages, "Drivetrain", "Launch", "Suspension", "Boost Control", "Fuel", "Timing", "Help");
        // These are separate objects from the street pages, even where the names are the same.
        screen.topFuelPages = Pages(pages, "Drivetrain", "Clutch Setup", "Data Log", "Fuel", "Timing");
        GameObject buttons = Child(root, "Buttons");
        screen.buttons = Pages(buttons, "Drivetrain", "Launch", "Suspension", "Help");
        // Each button gets a "Background" sprite child.
        foreach (GameObject button in screen.buttons) Add<UISprite>(button, "Background");
        screen.streetButtons = Child(buttons, "Street");
        screen.proModButtons = Child(buttons, "Pro Mod");
        screen.topFuelButtons = Child(buttons, "Top Fuel");

        GameObject drivetrain = screen.streetPages[0];
        // The gear sliders span 0.01 to 6.5, which covers the stock ratios of 0.63 to 3.73 and
        // GetTune's rear ratio, which never goes below 2.23.
        screen.firstRatio = Slider(drivetrain, "1st", 0.01f, 6.5f);
        screen.secondRatio = Slider(drivetrain, "2nd", 0.01f, 6.5f);
        screen.thirdRatio = Slider(drivetrain, "3rd", 0.01f, 6.5f);
        screen.fourthRatio = Slider(drivetrain, "4th", 0.01f, 6.5f);
        screen.fifthRatio = Slider(drivetrain, "5th", 0.01f, 6.5f);
        screen.sixthRatio = Slider(drivetrain, "6th", 0.01f, 6.5f);
        screen.rearRatio = Slider(drivetrain, "Rear", 0.01f, 6.5f);
        // GetTune raises maxRPM from 7200 up to 8200 and the shift light from 6800 up to 7800,
        // both inside these ranges.
        screen.revLimiter = Slider(drivetrain, "Rev Limiter", 5000f, 10000f);
        screen.shiftLight = Slider(drivetrain, "Shift Light", 4000f, 10000f);
        GameObject launch = screen.streetPages[1];
        screen.launchRPM = Slider(launch, "Launch RPM", 2000f, 8000f);
        screen.delayBox = Slider(launch, "Delay Box", 0f, 2f);
        GameObject suspension = screen.streetPages[2];
        // GetTune lowers tyre pressure from 18 down to 6 as power rises, which stays inside the 4
        // to 30 range.
        screen.tirePSI = Slider(suspension, "Tire PSI", 4f, 30f);
        screen.rearRebound = Slider(suspension, "Rebound", 0f, 1f);
        screen.rearCompression = Slider(suspension, "Compression", 0f, 1f);
        screen.rearTravel = Slider(suspension, "Travel", 0f, 1f);
        screen.rearStiffness = Slider(suspension, "Stiffness", 0f, 1f);
        screen.wheelieBarHeight = Slider(suspension, "Wheelie Bar", 0f, 1f);

        screen.transmissionBlock = Block(drivetrain, "Buy Transmission");
        screen.launchBlock = Block(launch, "Buy Launch");
        screen.suspensionBlock = Block(suspension, "Buy Suspension");
        // The boost and timing blocks are plain children of their pages, not panels built by
        // Block.
        screen.boostControllerBlock = Child(screen.streetPages[3], "Buy Boost Controller");
        screen.boostControllerBlockNoPowerAdder = Child(screen.streetPages[3], "No Power Adder");
        screen.boostControl = Curve(screen.streetPages[3], "Boost Curve", CurveToControl.Boost);
        screen.fuelBlock = Block(screen.streetPages[4], "Buy Fuel Controller");
        // The fuel curve goes into "Buy Fuel Controller Panel", next to the block, and not onto
        // the page itself.
        screen.fuelControl = Curve(screen.fuelBlock.transform.parent.gameObject, "Fuel Curve", CurveToControl.Fuel);
        screen.timingBlock = Child(screen.streetPages[5], "Buy Timing Controller");
        screen.timingControl = Curve(screen.streetPages[5], "Timing Curve", CurveToControl.Timing);
        screen.mechanicBlock = Child(screen.streetPages[6], "Mechanic");
        screen.fuelCrewChiefBlock = Child(root, "Fuel Crew Chief");
        screen.timingCrewChiefBlock = Child(root, "Timing Crew Chief");
        screen.chassisCrewChiefBlock = Child(root, "Chassis Crew Chief");

        screen.clearTuneLabel = Add<UILabel>(root, "Clear Tune");
        screen.customeTuneCashCost = Add<UILabel>(root, "Tune Cash Cost");
        screen.customeTuneGoldCost = Add<UILabel>(root, "Tune Gold Cost");
        screen.continualTuningCost = Add<UILabel>(root, "Continual Tuning Cost");
        screen.oneTimeTuneCost = Add<UILabel>(root, "One Time Tune Cost");
        screen.previousLabel = Add<UILabel>(root, "Previous");
        screen.nextLabel = Add<UILabel>(root, "Next");
        screen.currentLabel = Add<UILabel>(root, "Current");
        screen.oneTimeTuning = Child(root, "One Time Tuning");
        screen.continualTuningBuyNow = Child(root, "Continual Tuning Buy");
        screen.continualTuningOnOffLabel = Add<UILabel>(root, "Continual Tuning On Off");
        // The label's own object is the on and off control.
        screen.continualTuningOnOff = screen.continualTuningOnOffLabel.gameObject;
        screen.chassisTuningBuyNow = Child(root, "Chassis Tuning Buy");
        screen.chassisTuningOnOffLabel = Add<UILabel>(root, "Chassis Tuning On Off");
        screen.chassisTuningOnOff = screen.chassisTuningOnOffLabel.gameObject;
        screen.dynoGraph = Child(root, "Dyno Graph");

        screen.dataLoggerScreen = Add<DataLoggerScreen>(root, "Data Logger");
        screen.dataLoggerScreen.dataLogView = Child(screen.dataLoggerScreen.gameObject, "Data Log");
        screen.dataLoggerScreen.clutchTuningView = Child(screen.dataLoggerScreen.gameObject, "Clutch Setup");
        // The log label sits inside the data log view, so it is hidden when the clutch setup view
        // is shown.
        screen.dataLoggerScreen.logLabel = Add<UILabel>(screen.dataLoggerScreen.dataLogView, "Log");
        return screen;
    }

    public static BarMeter BarMeter()
    {
        GameObject meter = new GameObject("Bar Meter");
        Add<UIWidget>(meter, "Foreground");
        // Both widgets exist before the BarMeter component is added. Only the background is given
        // a width, 705.
        Add<UIWidget>(meter, "Background").width = 705;
        BarMeter bar = meter.AddComponent<BarMeter>();
        bar.useColors = true;
        return bar;
    }

    /// <summary>A parent of two quads that share one shader, each with its own texture.</summary>
    public static GameObject MeshParent()
    {
        GameObject parent = new GameObject("Crates");
        // The parent is at x = 10 and the quads sit at local x 0 and 2, so their world positions
        // differ.
        parent.transform.position = new Vector3(10, 0, 0);
        string[] textures = { "Wood", "Metal" };
        for (int i = 0; i < 2; i++)
        {
            GameObject quad = Child(parent, textures[i] + " Crate");
            quad.transform.localPosition = new Vector3(i * 2, 0, 0);
            Mesh mesh = new Mesh { name = "Quad" };
            mesh.vertices = new[] { new Vector3(0, 0, 0), new Vector3(1, 0, 0), new Vector3(1, 1, 0), new Vector3(0, 1, 0) };
            mesh.uv = new[] { new Vector2(0, 0), new Vector2(1, 0), new Vector2(1, 1), new Vector2(0, 1) };
            // Two triangles, 0-1-2 and 0-2-3, cover the unit square, and the UVs map its corners
            // to the whole texture.
            mesh.triangles = new[] { 0, 1, 2, 0, 2, 3 };
            quad.AddComponent<MeshFilter>().sharedMesh = mesh;
            // Both materials use the "Diffuse" shader but have different 64x64 textures.
            Material material = new Material(Shader.Find("Diffuse")) { name = textures[i] };
            material.mainTexture = new Texture2D(64, 64) { name = textures[i] };
            quad.AddComponent<MeshRenderer>().sharedMaterial = material;
        }
        // The combiner is added last, after both quads exist, and it is given a TextureAtlasInfo.
        parent.AddComponent<OptimizedCombineChildren>().textureAtlasProperties = new TextureAtlasInfo();
        return parent;
    }

    public static PlayerCloud Cloud(string url)
    {
        PlayerCloud cloud = new GameObject("Player Cloud").AddComponent<PlayerCloud>();
        cloud.cloudUrl = url;
        return cloud;
    }

    public static int FreePort()
    {
        // Port 0 lets the OS choose the port. The listener is stopped at once, so the port is free
        // again, though another process could take it before the server starts.
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }
}
