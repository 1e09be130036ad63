/*
 * Checks that ApplyVehicleStyle turns a Style into shown and hidden car parts, rebuilt wheel
 * models, wrap settings and paint on the car's materials. xUnit creates a new class instance for
 * each test, so the constructor seeds a street car save and builds the UI before every test.
 * Scene.Car then supplies the car to style, and Part and Paint read the result back through its
 * transform and renderers.
 */
using UnityEngine;
using Xunit;

// Unity's objects and the save are shared by every test, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StylingTests
{
    public StylingTests()
    {
        Scene.SaveGame("StreetCar02", 0, 0);
        Scene.UI();
    }

    /// <summary>
    /// Transform.Find returns null for a missing path, so a part missing under "Car/" makes the
    /// test fail here with a null reference.
    /// </summary>
    static GameObject Part(ApplyVehicleStyle car, string name) { return car.transform.Find("Car/" + name).gameObject; }

    /// <summary>
    /// Paint is the body material at materialIndex, the slot the colour and finish checks below
    /// read.
    /// </summary>
    static Material Paint(ApplyVehicleStyle car) { return car.bodyRenderer.sharedMaterials[car.materialIndex]; }

    [Fact]
    public void SetAccessoriesShowsTheStyleRebuildsTheWheelsAndPaints()
    {
        ApplyVehicleStyle car = Scene.Car("StreetCar02");
        Style style = new Style { Hood = "Scoop", Spoiler = "Wing", Wheels = "11", Color = Color.red, HasZoomies = true,
            HasParachutes = true, HasSingleWheelieBar = true, hasBeadLocks = true, hasSlicks = true,
            hasColoredFronts = true, frontWheelColor = Color.green, isMatte = true, wrapData = "White|2|3|0.5|0.25" };

        // One call applies every field of the style, and all the assertions below read its result.
        car.SetAccessories(style);

        Assert.True(Part(car, "Hood_Scoop").activeSelf);
        // The stock hood stays visible beside the scoop.
        Assert.True(Part(car, "Hood_Stock").activeSelf);
        Assert.False(Part(car, "Hood_Cowl").activeSelf);
        Assert.True(Part(car, "Spoiler_Wing").activeSelf);
        Assert.False(Part(car, "Spoiler_Stock").activeSelf);
        Assert.True(car.zoomies.activeSelf);
        Assert.False(car.sideExit.activeSelf);
        Assert.True(Part(car, "ParachuteSystem").activeSelf);
        // For a single wheelie bar the bar's own mesh is hidden and its SingleWheelieParent child
        // is shown instead.
        Assert.False(car.wheelieBars.GetComponent<MeshRenderer>().enabled);
        Assert.True(car.wheelieBars.transform.Find("SingleWheelieParent").gameObject.activeSelf);
        // The wrap does not show through the Body_Wrap object; it goes onto body material slot 0,
        // which is checked below.
        Assert.False(car.transform.Find("Car/Body/Body_Wrap").gameObject.activeSelf);

        // Substring(5) drops "wheel", so "wheelRL" expects "11Whl Drag RL(Clone)". Exactly one
        // child per holder shows the old models are gone, and the holder's Wheel.model must point
        // at the new one.
        foreach (string holder in new[] { "wheelFL", "wheelFR", "wheelRL", "wheelRR" })
        {
            Transform wheels = car.transform.Find(holder);
            Assert.Equal(1, wheels.childCount);
            Assert.Equal("11Whl Drag " + holder.Substring(5) + "(Clone)", wheels.GetChild(0).name);
            Assert.Same(wheels.GetChild(0).gameObject, wheels.GetComponent<Wheel>().model);
        }
        GameObject rear = car.leftRearHolder.GetComponent<Wheel>().model;
        // The rear wheel model gets a BeadLock child, and slot 1 of its materials is the striped
        // drag wheel material.
        Assert.Equal("BeadLock(Clone)", rear.transform.GetChild(0).name);
        Assert.Same(Resources.Load("DragWheel_Striped"), rear.GetComponent<Renderer>().sharedMaterials[1]);
        // The front wheel's reflection colour takes frontWheelColor, green here.
        Assert.Equal(Color.green, car.leftFrontHolder.GetComponent<Wheel>().model.GetComponent<Renderer>().sharedMaterials[0].GetColor("_ReflectionColor"));

        // From wrapData "White|2|3|0.5|0.25" the test pins the texture, a vertical scale of 3 and
        // a vertical offset of .25.
        Material wrap = car.bodyRenderer.sharedMaterials[0];
        Assert.Same(Resources.Load("White"), wrap.GetTexture("_WrapTex"));
        Assert.Equal(3f, wrap.GetTextureScale("_WrapTex").y);
        Assert.Equal(0.25f, wrap.GetTextureOffset("_WrapTex").y);

        Assert.Equal(Color.red, Paint(car).GetColor("_BaseColor"));
        // The matte finish gives the paint the UI's matte cube map for reflections.
        Assert.Same(UIController.Instance.matteCubeMap, Paint(car).GetTexture("_ReflectionMap"));
        Assert.Equal(Color.red, Part(car, "Hood_Stock").GetComponent<Renderer>().sharedMaterials[0].GetColor("_BaseColor"));
        Material scoop = Part(car, "Hood_Scoop").transform.GetChild(0).GetComponent<Renderer>().sharedMaterials[0];
        Assert.Equal(Color.red, scoop.GetColor("_BaseColor"));
        Assert.Same(Resources.Load("White"), scoop.GetTexture("_WrapTex"));
        // Only slot 0 of a body part takes the paint, and slot 1 must stay a different colour.
        Material[] bodyPart = car.bodyParts[0].GetComponent<Renderer>().sharedMaterials;
        Assert.Equal(Color.red, bodyPart[0].GetColor("_BaseColor"));
        Assert.NotEqual(Color.red, bodyPart[1].GetColor("_BaseColor"));
    }

    [Fact]
    public void ASuperchargedStockHoodShowsOnlyTheSuperchargerAndEmptyWheelCodesFallBackByClass()
    {
        ApplyVehicleStyle street = Scene.Car("StreetCar02");
        // An empty wheel code falls back to "01" for this street car and to "11" for the ProMod
        // below.
        street.SetAccessories(new Style { Wheels = "", HasSupercharger = true });
        // On the street car the style keeps the stock hood name, yet the supercharger replaces the
        // stock hood on screen. On the ProMod the hood name itself becomes "Supercharger".
        Assert.Equal("Stock", street.style.Hood);
        Assert.True(Part(street, "Hood_Supercharger").activeSelf);
        Assert.False(Part(street, "Hood_Stock").activeSelf);
        Assert.Equal("01Whl Drag FL(Clone)", street.leftFrontHolder.transform.GetChild(0).name);

        ApplyVehicleStyle proMod = Scene.Car("ProMod01");
        proMod.SetAccessories(new Style { Wheels = "", HasSupercharger = true });
        Assert.Equal("Supercharger", proMod.style.Hood);
        Assert.True(Part(proMod, "Hood_Supercharger").activeSelf);
        Assert.False(Part(proMod, "Hood_Stock").activeSelf);
        Assert.Equal("11Whl Drag FL(Clone)", proMod.leftFrontHolder.transform.GetChild(0).name);
    }

    [Fact]
    public void WithoutForceColorThePaintStays()
    {
        ApplyVehicleStyle car = Scene.Car("StreetCar02");
        car.SetAccessories(new Style { Color = Color.red });
        // Passing false as the second argument keeps the red paint from the first call.
        car.SetAccessories(new Style { Color = Color.blue }, false);
        Assert.Equal(Color.red, car.Color);
    }

    [Fact]
    public void RepaintSetsTheColoursWithTheFinishAndReadsThemBack()
    {
        ApplyVehicleStyle car = Scene.Car("StreetCar02");
        car.SetAccessories(new Style { Color = Color.red, isExtraGloss = true });

        car.SetColor(Color.blue);
        car.SetRollbarColor(Color.yellow);
        car.ShowDriver(false);

        Assert.Equal(Color.blue, car.Color);
        Assert.Equal(Color.blue, car.style.Color);
        Assert.Equal(Color.blue, Paint(car).GetColor("_BaseColor"));
        // Extra gloss gives the paint the car's chrome reflection strength and the chrome cube
        // map, and SetColor keeps that finish.
        Assert.Equal(car.chromeReflection, Paint(car).GetFloat("_ReflectionStrength"));
        Assert.Same(UIController.Instance.chromeCubeMap, Paint(car).GetTexture("_ReflectionMap"));
        Assert.Equal(Color.blue, Part(car, "Hood_Stock").GetComponent<Renderer>().sharedMaterials[0].GetColor("_BaseColor"));
        Assert.Equal(Color.blue, car.bodyParts[0].GetComponent<Renderer>().sharedMaterials[0].GetColor("_BaseColor"));
        Assert.Equal(Color.yellow, car.RollBarColor);
        Assert.False(car.driver.activeSelf);

        // With no roll bar, the colour reads back as black.
        car.rollBar = null;
        Assert.Equal(Color.black, car.RollBarColor);
    }

    [Fact]
    public void PaintWithoutTheAlternativeMaterialEditsTheBodysOwnMaterial()
    {
        ApplyVehicleStyle car = Scene.Car("StreetCar02");
        // Cleared before SetAccessories, so the paint goes straight into the car's mainMaterial
        // and uses the normal cube map.
        car.useAlternativeMaterial = false;
        car.SetAccessories(new Style { Color = Color.red });
        car.SetColor(Color.green);
        Assert.Equal(Color.green, Paint(car).GetColor("_BaseColor"));
        Assert.Same(Paint(car), car.mainMaterial);
        Assert.Same(UIController.Instance.normalCubeMap, Paint(car).GetTexture("_ReflectionMap"));
    }
}
