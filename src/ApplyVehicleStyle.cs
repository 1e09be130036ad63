/*
 * Applies a saved Style to a car instance: it finds the hood, spoiler, wheel-holder and exhaust
 * children, shows or hides accessories, swaps the wheel models and repaints the body, hood,
 * spoiler and body parts. SetAccessories(style, forceColor) is the main entry point. It stores the
 * style and calls LoadStyleComponents to rebuild the part arrays. It then toggles parts, rebuilds
 * wheels through SetupWheels, applies wrap data, recolors the hood and spoiler and, if asked,
 * calls SetColor. mainMaterial is the shared paint state: SetColor replaces or edits it, then
 * SetHoodColor, SetSpoilerColor and SetBodyPartColors copy its color and the chosen reflection
 * onto the other parts.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// Component on the car's root object. Its lookups need direct children named "Car", "wheelFL",
/// "wheelFR", "wheelRL" and "wheelRR", and they read an "Exhausts" hierarchy if one is present.
/// </summary>
public class ApplyVehicleStyle : MonoBehaviour {
    /// <summary>
    /// Paint material whose _BaseColor is the car color. SetColor replaces it with the material now
    /// in the body slot, and the hood and spoiler code reads its color from it.
    /// </summary>
    public Material mainMaterial;
    /// <summary>
    /// Rebuilt on every SetColor call as a copy of mainMaterial. It then ends up in the body
    /// renderer's slot materialIndex.
    /// </summary>
    public Material alternativeMaterial;
    /// <summary>
    /// Chooses the SetColor branch. True installs a fresh copy of mainMaterial into the body slot.
    /// False edits the material that is already there.
    /// </summary>
    public bool useAlternativeMaterial;
    public MeshRenderer bodyRenderer;
    /// <summary>
    /// Index into bodyRenderer.materials of the paint slot that SetColor writes to.
    /// </summary>
    public int materialIndex = 0;
    public MeshRenderer rollBar;
    public bool showScoop;
    public bool showWheelieBars;
    public bool showParachutes;
    /// <summary>
    /// Copied from the style by SetAccessories. These flags pick the reflection strength, while the
    /// cube map choices read style.isMatte and style.isExtraGloss directly.
    /// </summary>
    public bool isMatte;
    public bool isExtraGloss;
    /// <summary>
    /// Set on the component, not taken from the style. When true, SetupWheels darkens all four new
    /// wheel models.
    /// </summary>
    public bool isBlackWheels = false;
    public GameObject wheelieBars;
    public GameObject singleWheelieBar;
    /// <summary>
    /// Name of a resource texture that replaces the main texture of the stock hood and the stock
    /// spoiler when they are repainted.
    /// </summary>
    public string noTextureReplacementColor = "White";
    /// <summary>
    /// Both arrays are rebuilt from the children of "Car" on every LoadStyleComponents call, so
    /// their contents follow the current hierarchy.
    /// </summary>
    public GameObject[] hoods;
    public GameObject[] spoilers;
    /// <summary>
    /// Each array holds two slots, filled in LoadStyleComponents. A slot stays null when its path
    /// does not exist.
    /// </summary>
    public ParticleSystem[] zoomieFlames;
    public ParticleSystem[] sideExitFlames;
    public GameObject leftFront;
    public GameObject rightFront;
    public GameObject leftRear;
    public GameObject rightRear;
    /// <summary>
    /// Wheel holders assigned in LoadStyleComponents. Each holder's first child is taken as the
    /// current wheel model, which SetupWheels replaces.
    /// </summary>
    public GameObject leftFrontHolder;
    public GameObject rightFrontHolder;
    public GameObject leftRearHolder;
    public GameObject rightRearHolder;
    public GameObject driver;
    /// <summary>
    /// Exhaust roots that are hidden first and then shown only when the style has zoomies or side
    /// exits.
    /// </summary>
    public GameObject zoomies;
    public GameObject sideExit;
    public GameObject parachutes;
    /// <summary>
    /// Created once from the ScoopHoodMesh and CowlHoodMesh resources in SetHoodColor and reused on
    /// later calls while they still exist.
    /// </summary>
    public GameObject tempHoodScoop;
    public GameObject tempHoodCowl;
    public TextureScaler scoopHoodWrapControl;
    public TextureScaler cowlHoodWrapControl;
    public TextureScaler hoodWrapControl;
    /// <summary>
    /// Set to the body renderer's object in LoadStyleComponents. wrapControl is that object's
    /// TextureScaler, and wrap data is deserialized into it.
    /// </summary>
    public GameObject wrapMesh;
    public TextureScaler wrapControl;
    public Vehicle parentVehicle;
    public GameObject[] bodyParts;
    /// <summary>
    /// When a TextureScaler has to be added to the body, the MeshRenderer of each entry here is
    /// copied into its otherRenderers.
    /// </summary>
    public GameObject[] wrapParts;
    public List<TextureScaler> wrapPartsControls;
    public Style style;
    /// <summary>
    /// Reflection strength that SetHoodColor and both SetColor overloads use when isExtraGloss is
    /// set. Otherwise they use 0.5.
    /// </summary>
    public float chromeReflection = 0.3f;
    public float matteReflection = 0.5f;
    public float normalReflect = 0.4f;
    
    void Start() {
    }

    /// <summary>
    /// Reads mainMaterial, so after SetColor it returns the newly applied body color.
    /// </summary>
    public Color Color{
        get{ return mainMaterial.GetColor("_BaseColor"); }
    }

    /// <summary>
    /// Returns black when there is no roll bar. Reading Renderer.material gives the roll bar its
    /// own material instance.
    /// </summary>
    public Color RollBarColor {
        get {
            if(rollBar != null){
                return rollBar.material.GetColor("_BaseColor");
            }
            else{
                return Color.black; 
            }
        }
    }

    /// <summary>
    /// Does nothing when no driver object is assigned.
    /// </summary>
    public void ShowDriver(bool show){
        if (driver != null) {
            driver.SetActive (show);
        }
    }

    /// <summary>
    /// Emptying the arrays first keeps repeated calls from adding the same hood or spoiler twice.
    /// When parentVehicle is unset, it is looked up by the object's name with Unity's "(Clone)"
    /// suffix removed, so "CarA(Clone)" is looked up as "CarA".
    /// </summary>
    public void LoadStyleComponents () {
        hoods = new GameObject[0];
        spoilers = new GameObject[0];
        if (this.parentVehicle == null) {
            parentVehicle = Vehicle.GetByResourceName (this.gameObject.name.Replace ("(Clone)", string.Empty));
        }
        // Only the direct children of "Car" are scanned. A child named "Hood_Scoop" goes into
        // hoods, and a name containing both words lands in both arrays.
        foreach(Transform t in this.transform.Find("Car")){
            if(t.name.Contains("Hood")){
                hoods = Utility.AddToGameObjectArray(t.gameObject,hoods);
            }
            if(t.name.Contains("Spoiler")){
                spoilers = Utility.AddToGameObjectArray(t.gameObject,spoilers);
            }
        }

        // Any "_Wrap" child that is found is deactivated.
        GameObject tempWrap = Utility.FindChild(this.gameObject, "_Wrap",true,true);
        if (tempWrap != null) {
            wrapMesh = tempWrap.transform.parent.gameObject;
        }
        if (tempWrap != null) {
            tempWrap.SetActive(false);
        }
        // Whatever the search above found, wrapMesh ends up as the body renderer's object, and
        // wrapControl is read from it.
        wrapMesh = bodyRenderer.gameObject;
        if (wrapMesh != null) {
            wrapControl = wrapMesh.GetComponent<TextureScaler>();
        }
        // When the body has no TextureScaler, one is added. The first material of its renderer is
        // swapped for a new copy, so wrap changes stay on this car's material.
        if ((wrapControl == null) && (wrapMesh != null)) {
            wrapControl = wrapMesh.AddComponent<TextureScaler>();
            Material tempMaterial = new Material(wrapControl.rend.materials [0]);
            wrapControl.rend.material = tempMaterial;
            // The array is sized to wrapParts. An entry stays null where its wrap part is null.
            wrapControl.otherRenderers = new MeshRenderer[wrapParts.Length];
            for (int i = 0; i < wrapParts.Length; i++) {
                if (wrapParts[i] != null) {
                    wrapControl.otherRenderers [i] = wrapParts [i].GetComponent<MeshRenderer> ();
                }
            }
        }
        // Only some cars have a parachute system. When it is missing, parachutes keeps its
        // previous value.
        if (this.transform.Find ("Car/ParachuteSystem")) {
            parachutes = this.transform.Find("Car/ParachuteSystem").gameObject;
        }
        // These four holders are required. Transform.Find returns null for a missing name, and the
        // .gameObject access then throws.
        leftFrontHolder = this.transform.Find("wheelFL").gameObject;
        rightFrontHolder = this.transform.Find("wheelFR").gameObject;
        leftRearHolder = this.transform.Find("wheelRL").gameObject;
        rightRearHolder = this.transform.Find("wheelRR").gameObject;
        // Always two slots each. If any Find in a chain below fails, the exception is swallowed
        // and the later slots of that group stay null. A car without side exits still gets its
        // zoomie flames.
        zoomieFlames = new ParticleSystem[2];
        sideExitFlames = new ParticleSystem[2];
        try {
            sideExitFlames [0] = this.transform.Find ("Exhausts").Find ("SideExit").Find ("Flamethrower").Find ("FlamethrowerFire").GetComponent<ParticleSystem> ();
            // Each side exit flame gets its own new material built from the resource, so changes
            // to one do not reach the shared asset.
            sideExitFlames [0].GetComponent<ParticleSystemRenderer> ().material = new Material ((Material)Resources.Load ("FireParticleFlameSheetMaterialSideExit"));
            sideExitFlames [1] = this.transform.Find ("Exhausts").Find ("SideExit").Find ("SideExit").Find ("Flamethrower").Find ("FlamethrowerFire").GetComponent<ParticleSystem> ();
            sideExitFlames [1].GetComponent<ParticleSystemRenderer> ().material = new Material ((Material)Resources.Load ("FireParticleFlameSheetMaterialSideExit"));
        } catch {
        }
        try {
            // The zoomie flames sit in a separate try block, so a car without zoomies still keeps
            // any side exit flames found above.
            zoomieFlames [0] = this.transform.Find ("Exhausts").Find ("Zoomies").Find ("ZoomieDriver").Find ("Flamethrower").Find ("FlamethrowerFire").GetComponent<ParticleSystem> ();
            zoomieFlames [1] = this.transform.Find ("Exhausts").Find ("Zoomies").Find ("ZoomiePassenger").Find ("Flamethrower").Find ("FlamethrowerFire").GetComponent<ParticleSystem> ();
        } catch {
        }
    }

    public void ApplyStyle () {
    }

    /// <summary>
    /// The overloads chain together. With no argument the stored style is reused, and forceColor
    /// defaults to true, so the body is repainted.
    /// </summary>
    public void SetAccessories(){
        SetAccessories(style);
    }

    public void SetAccessories(Style style){
        SetAccessories(style,true);
    }

    /// <summary>
    /// Uses the same hide-then-show steps as SetAccessories, without reloading any parts. The style
    /// must already be set.
    /// </summary>
    public void ResetExhausts(){
        if (zoomies != null) {
            zoomies.SetActive (false);
        }
        if (sideExit != null) {
            sideExit.SetActive (false);
        }
        if ((style.HasZoomies) && (zoomies != null)) {
            zoomies.SetActive (true);
        }
        if ((style.HasSideExit) && (sideExit != null)) {
            sideExit.SetActive(true);
        }
    }

    /// <summary>
    /// LoadStyleComponents has to run first, because every later step reads the hoods, spoilers,
    /// holders and wrap control it rebuilds.
    /// </summary>
    public void SetAccessories(Style style,bool forceColor){		
        this.style = style;
        LoadStyleComponents();
        isMatte = style.isMatte;
        isExtraGloss = style.isExtraGloss;

        // Every hood and spoiler is hidden, then any hood whose name contains "Stock" is shown
        // again as the baseline.
        foreach(GameObject g in hoods){
            g.SetActive(false);
        }
        foreach(GameObject g in spoilers){
            g.SetActive(false);
        }
        foreach(GameObject g in hoods){
            if(g.name.Contains("Stock")){
                g.SetActive(true);
            }
        }
        // The wheels are rebuilt only when Wheels is non-null. An empty string still goes in and
        // is mapped to a default code in SetupWheels.
        if (style.Wheels != null) {
            SetupWheels ();
        }
        if (zoomies != null) {
            zoomies.SetActive (false);
        }
        if (sideExit != null) {
            sideExit.SetActive (false);
        }
        if ((style.HasZoomies) && (zoomies != null)) {
            zoomies.SetActive (true);
        }
        if ((style.HasSideExit) && (sideExit != null)) {
            sideExit.SetActive(true);
        }
        // An empty spoiler or hood choice is written back into the style object as "Stock", so
        // later readers see the default.
        if ((style.Spoiler == null) || (style.Spoiler.Length == 0)) {
            style.Spoiler = "Stock";
        }
        if ((style.Hood == null) || (style.Hood.Length == 0)) {
            style.Hood = "Stock";
        }
        if (parachutes != null) {
            if (style.HasParachutes) {
                parachutes.SetActive(true);
            }else{
                parachutes.SetActive(false);
            }
        }
        //if stock hood and has blower
        if(style.Hood == "Stock" && style.HasSupercharger){
            foreach(GameObject g in hoods){
                if(g.name.Contains("Supercharger")){
                    g.SetActive(true);
                    // On ProMod, showing the supercharger hides the stock hood again, so only the
                    // blower hood shows.
                    if (this.parentVehicle.Class == VehicleClass.ProMod) {
                        foreach(GameObject o in hoods){
                            if(o.name.Contains("Stock")){
                                o.SetActive(false);
                            }
                        }
                    }
                }
            }
        }
        if(style.Spoiler != null){
            foreach(GameObject g in spoilers){
                // Names must match exactly. Spoiler "Wing" shows only "Spoiler_Wing", and a choice
                // with no matching child leaves every spoiler hidden.
                if(g.name == "Spoiler_" + style.Spoiler){
                    g.SetActive(true);
                }
            }
        }
        // The body wrap is applied only when there is wrap data. The scoop and cowl meshes get
        // their own copy in SetHoodColor.
        if ((wrapControl != null) && style.wrapData != null && style.wrapData.Length > 0) {
            wrapControl.Deserialize(style.wrapData);
        }

        // Both calls read mainMaterial as it stands at this point. If forceColor is true, SetColor
        // runs them again after repainting.
        SetHoodColor();
        SetSpoilerColor();
        // Either wheelie flag shows the bar object. A single bar with a "SingleWheelieParent"
        // child hides the bar's own mesh and shows that child instead. Otherwise the mesh is shown
        // and the child is hidden. With neither flag, the whole object is hidden.
        if(wheelieBars != null){
            if(style.HasWheelieBar || style.HasSingleWheelieBar){
                wheelieBars.SetActive(style.HasWheelieBar || style.HasSingleWheelieBar);
                if(style.HasSingleWheelieBar && wheelieBars.gameObject.transform.FindChild("SingleWheelieParent")){
                    wheelieBars.GetComponent<MeshRenderer>().enabled = false;
                    wheelieBars.gameObject.transform.FindChild("SingleWheelieParent").gameObject.SetActive(true);
                }else{
                    wheelieBars.GetComponent<MeshRenderer>().enabled = true;
                    if(wheelieBars.gameObject.transform.FindChild("SingleWheelieParent")){
                        wheelieBars.gameObject.transform.FindChild("SingleWheelieParent").gameObject.SetActive(false);
                    }
                }
            }else if(style.HasWheelieBar == false && style.HasSingleWheelieBar == false){
                wheelieBars.SetActive(false);
            }
        }
        // With forceColor false, the body paint is left as it is. The hood and spoiler were
        // already recolored above from the current mainMaterial.
        if (forceColor) {
            SetColor();
        }
    }

    /// <summary>
    /// Only the child named "Spoiler_Stock" is repainted, and other spoilers keep their materials.
    /// Matte is checked first, so a style with both flags gets 0.5. Only extra gloss alone gives
    /// 0.8.
    /// </summary>
    void SetSpoilerColor () {
        float reflection = 0.5f;
        if (isMatte) {
            reflection = 0.5f;
        } else if (isExtraGloss) {
            reflection = 0.8f;
        } else {
            reflection = 0.5f;
        }
        foreach(GameObject g in spoilers){
            if(g.name == "Spoiler_Stock"){
                // Renderer.materials hands back the renderer's own material instances, so setting
                // properties here changes only this car's spoiler.
                g.GetComponent<Renderer>().materials[0].mainTexture = Resources.Load(this.noTextureReplacementColor) as Texture;
                g.GetComponent<Renderer>().materials[0].SetColor("_BaseColor",mainMaterial.GetColor("_BaseColor"));
                g.GetComponent<Renderer>().materials[0].SetFloat("_ReflectionStrength",reflection);
                if (style.isMatte) {
                    g.GetComponent<Renderer> ().materials [0].SetTexture ("_ReflectionMap", UIController.Instance.matteCubeMap);
                } else if (style.isExtraGloss) {
                    g.GetComponent<Renderer> ().materials [0].SetTexture ("_ReflectionMap", UIController.Instance.chromeCubeMap);
                } else {
                    g.GetComponent<Renderer> ().materials [0].SetTexture ("_ReflectionMap", UIController.Instance.normalCubeMap);
                }
            }

        }
    }

    /// <summary>
    /// The reflection is 0.5, or chromeReflection (0.3 by default) for extra gloss. Matte does not
    /// change the number here, only the cube map.
    /// </summary>
    public void SetHoodColor () {
        float reflection = 0.5f;
        if (isExtraGloss) {
            reflection = chromeReflection;
        }
        if ((style.Hood == null) || (style.Hood == string.Empty)) {
            style.Hood = "Stock";
        }
        // Non-stock hoods are hidden, except the supercharger of a stock hood with a supercharger,
        // and on ProMod every hood is. The loop below re-shows only the one that matches style.Hood.
        foreach(GameObject g in hoods){
            if(!g.name.ToUpper().Contains ("STOCK") && !(g.name.Contains("Supercharger") && style.Hood == "Stock" && style.HasSupercharger)){
                g.SetActive(false);
            }
            // On ProMod every hood is hidden first, and the loop further down shows only the one
            // named after style.Hood.
            if(this.parentVehicle.Class == VehicleClass.ProMod){
                g.SetActive(false);
            }
        }
        // On ProMod the style itself is rewritten: a stock hood with a supercharger becomes
        // "Supercharger", and "Cowl" becomes "Stock". Later calls see the new value.
        if (this.parentVehicle.Class == VehicleClass.ProMod) {
            if (style.Hood == "Stock" && style.HasSupercharger) {
                style.Hood = "Supercharger";
            }
            if (style.Hood == "Cowl") {
                style.Hood = "Stock";
            }
        }
        for(int i = 0; i < hoods.Length; i++){
            GameObject g = hoods[i];
            // Outside ProMod, a stock hood with a supercharger keeps Hood_Stock hidden. On ProMod
            // style.Hood has already become "Supercharger" in that case, so this test does not
            // match.
            if(g.name == "Hood_" + style.Hood && style.Hood == "Stock" && style.HasSupercharger){
                g.SetActive(false);
            }
            // The ProMod branch paints every hood, shown or not. When a hood has children but no
            // Renderer, its first child is painted instead.
            if(this.parentVehicle.Class == VehicleClass.ProMod){
                GameObject target = g;
                if(g.name == "Hood_" + style.Hood){
                    g.SetActive(true);
                }
                if(g.transform.childCount > 0 && g.GetComponent<Renderer>() == null){
                    target = g.transform.GetChild(0).gameObject;
                }
                target.GetComponent<Renderer>().materials[0] = mainMaterial;
                target.GetComponent<Renderer>().materials[0].SetColor("_BaseColor",mainMaterial.GetColor("_BaseColor"));
                target.GetComponent<Renderer>().materials[0].SetFloat("_ReflectionStrength",reflection);
                if (style.isMatte) {
                    target.GetComponent<Renderer> ().materials [0].SetTexture ("_ReflectionMap", UIController.Instance.matteCubeMap);
                } else if (style.isExtraGloss) {
                    target.GetComponent<Renderer> ().materials [0].SetTexture ("_ReflectionMap", UIController.Instance.chromeCubeMap);
                } else {
                    target.GetComponent<Renderer> ().materials [0].SetTexture ("_ReflectionMap", UIController.Instance.normalCubeMap);
                }
                // The paint also goes one level further down, to the first child of whatever
                // object was just painted.
                if(target.transform.childCount > 0){
                    target = target.transform.GetChild(0).gameObject;
                    target.GetComponent<Renderer>().materials[0] = mainMaterial;
                    target.GetComponent<Renderer>().materials[0].SetColor("_BaseColor",mainMaterial.GetColor("_BaseColor"));
                    target.GetComponent<Renderer>().materials[0].SetFloat("_ReflectionStrength",reflection);
                    if (style.isMatte) {
                        target.GetComponent<Renderer> ().materials [0].SetTexture ("_ReflectionMap", UIController.Instance.matteCubeMap);
                    } else if (style.isExtraGloss) {
                        target.GetComponent<Renderer> ().materials [0].SetTexture ("_ReflectionMap", UIController.Instance.chromeCubeMap);
                    } else {
                        target.GetComponent<Renderer> ().materials [0].SetTexture ("_ReflectionMap", UIController.Instance.normalCubeMap);
                    }
                }
            }else{
                // Outside ProMod, the matching hood is shown unless it is the stock hood with a
                // supercharger.
                if(g.name == "Hood_" + style.Hood && !(style.Hood == "Stock" && style.HasSupercharger)){
                    g.SetActive(true);
                }
                // The stock hood gets the plain replacement texture, the body color, the
                // reflection and a cube map picked from the style.
                if(g.name == "Hood_Stock"){
                    g.GetComponent<Renderer>().materials[0] = mainMaterial;
                    g.GetComponent<Renderer>().materials[0].mainTexture = Resources.Load(this.noTextureReplacementColor) as Texture;
                    g.GetComponent<Renderer>().materials[0].SetColor("_BaseColor",mainMaterial.GetColor("_BaseColor"));
                    g.GetComponent<Renderer>().materials[0].SetFloat("_ReflectionStrength",reflection);
                    if (style.isMatte) {
                        g.GetComponent<Renderer> ().materials [0].SetTexture ("_ReflectionMap", UIController.Instance.matteCubeMap);
                    } else if (style.isExtraGloss) {
                        g.GetComponent<Renderer> ().materials [0].SetTexture ("_ReflectionMap", UIController.Instance.chromeCubeMap);
                    } else {
                        g.GetComponent<Renderer> ().materials [0].SetTexture ("_ReflectionMap", UIController.Instance.normalCubeMap);
                    }
                }else if(g.name == "Hood_Scoop"){
                    // The scoop mesh is created once as a child of Hood_Scoop with an identity
                    // local transform. It takes the hood's layer so layer-based cameras render it,
                    // and it gets a TextureScaler so the wrap can be applied.
                    if(tempHoodScoop == null){
                        tempHoodScoop = (GameObject)GameObject.Instantiate(Resources.Load("ScoopHoodMesh"));
                        tempHoodScoop.transform.parent = g.transform;
                        tempHoodScoop.transform.localScale = new Vector3(1,1,1);
                        tempHoodScoop.transform.localPosition = new Vector3(0,0,0);
                        tempHoodScoop.transform.localRotation = Quaternion.Euler(0,0,0);
                        tempHoodScoop.layer = g.layer;
                        tempHoodScoop.AddComponent<TextureScaler>();
                    }
                    tempHoodScoop.GetComponent<Renderer>().materials[0] = mainMaterial;
                    tempHoodScoop.GetComponent<Renderer>().materials[0].SetColor("_BaseColor",mainMaterial.GetColor("_BaseColor"));
                    tempHoodScoop.GetComponent<Renderer>().materials[0].SetFloat("_ReflectionStrength",reflection);
                    if (style.isMatte) {
                        tempHoodScoop.GetComponent<Renderer> ().materials [0].SetTexture ("_ReflectionMap", UIController.Instance.matteCubeMap);
                    } else if (style.isExtraGloss) {
                        tempHoodScoop.GetComponent<Renderer> ().materials [0].SetTexture ("_ReflectionMap", UIController.Instance.chromeCubeMap);
                    } else {
                        tempHoodScoop.GetComponent<Renderer> ().materials [0].SetTexture ("_ReflectionMap", UIController.Instance.normalCubeMap);
                    }

                    // The scoop's wrap uses material slot 0, the same slot that is painted just
                    // above.
                    scoopHoodWrapControl = tempHoodScoop.GetComponent<TextureScaler>();
                    scoopHoodWrapControl.materialIndex = 0;
                    scoopHoodWrapControl.Deserialize(style.wrapData);
                }else if(g.name == "Hood_Cowl"){
                    // The cowl mesh paints and wraps material slot 1. This requires the mesh to
                    // have at least two material slots.
                    if(tempHoodCowl == null){
                        tempHoodCowl = (GameObject)GameObject.Instantiate(Resources.Load("CowlHoodMesh"));
                        tempHoodCowl.transform.parent = g.transform;
                        tempHoodCowl.transform.localScale = new Vector3(1,1,1);
                        tempHoodCowl.transform.localPosition = new Vector3(0,0,0);
                        tempHoodCowl.transform.localRotation = Quaternion.Euler(0,0,0);
                        tempHoodCowl.layer = g.layer;
                        tempHoodCowl.AddComponent<TextureScaler>();
                        tempHoodCowl.GetComponent<TextureScaler>().materialIndex = 1;
                    }
                    tempHoodCowl.GetComponent<Renderer>().materials[1] = mainMaterial;
                    tempHoodCowl.GetComponent<Renderer>().materials[1].SetColor("_BaseColor",mainMaterial.GetColor("_BaseColor"));
                    tempHoodCowl.GetComponent<Renderer>().materials[1].SetFloat("_ReflectionStrength",reflection);
                    if (style.isMatte) {
                        tempHoodCowl.GetComponent<Renderer> ().materials [1].SetTexture ("_ReflectionMap", UIController.Instance.matteCubeMap);
                    } else if (style.isExtraGloss) {
                        tempHoodCowl.GetComponent<Renderer> ().materials [1].SetTexture ("_ReflectionMap", UIController.Instance.chromeCubeMap);
                    } else {
                        tempHoodCowl.GetComponent<Renderer> ().materials [1].SetTexture ("_ReflectionMap", UIController.Instance.normalCubeMap);
                    }
                    cowlHoodWrapControl = tempHoodCowl.GetComponent<TextureScaler>();
                    cowlHoodWrapControl.materialIndex = 1;
                    cowlHoodWrapControl.Deserialize(style.wrapData);
                }
            }
        }

    }

    /// <summary>
    /// The wheel code is a two-digit string, and a one-digit code is padded: "9" becomes "09". An
    /// empty code defaults to "11" for ProMod or nitro cars and to "01" otherwise. A non-empty
    /// newWheels overrides all of this.
    /// </summary>
    public void SetupWheels () {
        string data = style.Wheels;
        data = (data.Length == 1) ? "0" + data : data;
        if (data == string.Empty) {
            if(this.parentVehicle.Class == VehicleClass.ProMod){
                data = "11";
            }else if(this.parentVehicle.IsNitro()){
                data = "11";
            }else{
                data = "01";
            }
        }
        if ((style.newWheels != string.Empty) && (style.newWheels != null)) {
            data = style.newWheels;
            data = (data.Length == 1) ? "0" + data : data;
        }
        // Codes above 7 count as fat wheels. "11" gives 11 > 7, so fatty is true, while "07" gives
        // false. int.Parse throws on a code that is not numeric.
        bool fatty = int.Parse (data) > 7;
        // Position and rotation of the current model are taken before it is destroyed, so the new
        // wheel sits where the old one did. Scale comes from the table below.
        Vector3 lFHPosition = this.leftFrontHolder.transform.GetChild(0).localPosition;
        Quaternion lFHRotation = this.leftFrontHolder.transform.GetChild(0).localRotation;
        Vector3 rFHPosition = this.rightFrontHolder.transform.GetChild(0).localPosition;
        Quaternion rFHRotation = this.rightFrontHolder.transform.GetChild(0).localRotation;
        Vector3 lRHPosition = this.leftRearHolder.transform.GetChild(0).localPosition;
        Quaternion lRHRotation = this.leftRearHolder.transform.GetChild(0).localRotation;
        Vector3 rRHPosition = this.rightRearHolder.transform.GetChild(0).localPosition;
        Quaternion rRHRotation = this.rightRearHolder.transform.GetChild(0).localRotation;
        // Unity's Destroy takes effect at the end of the frame, so until then the old model is
        // still child 0 of each holder.
        Destroy(this.leftFrontHolder.transform.GetChild(0).gameObject);
        Destroy(this.rightFrontHolder.transform.GetChild(0).gameObject);
        Destroy(this.leftRearHolder.transform.GetChild(0).gameObject);
        Destroy(this.rightRearHolder.transform.GetChild(0).gameObject);
        // Each prefab name is the code plus a fixed suffix, for example "09Whl Drag FL". The
        // resource must exist for every corner.
        GameObject leftFrontWheel = (GameObject)GameObject.Instantiate(Resources.Load(data+"Whl Drag FL"));
        GameObject rightFrontWheel = (GameObject)GameObject.Instantiate(Resources.Load(data+"Whl Drag FR"));
        GameObject leftRearWheel = (GameObject)GameObject.Instantiate(Resources.Load(data+"Whl Drag RL"));
        GameObject rightRearWheel = (GameObject)GameObject.Instantiate(Resources.Load(data+"Whl Drag RR"));
        // Assigning the parent keeps the world pose. The local scale, position and rotation are
        // overwritten below.
        leftFrontWheel.transform.parent = this.leftFrontHolder.transform;
        rightFrontWheel.transform.parent = this.rightFrontHolder.transform;
        leftRearWheel.transform.parent = this.leftRearHolder.transform;
        rightRearWheel.transform.parent = this.rightRearHolder.transform;
        // Each scale is picked by fat or normal wheel and by the vehicle's category. For example,
        // a fat wheel on a FunnyCar gets rear scale 1.7 on every axis.
        if(fatty){
            if(this.parentVehicle.category == VehicleCategory.ProMod){
                leftFrontWheel.transform.localScale = new Vector3(1.7f,1.4f,1.4f);
                rightFrontWheel.transform.localScale = new Vector3(1.7f,1.4f,1.4f);
                leftRearWheel.transform.localScale = new Vector3(1.4f,1.55f,1.55f);
                rightRearWheel.transform.localScale = new Vector3(1.4f,1.55f,1.55f);
            }else if(this.parentVehicle.category == VehicleCategory.FunnyCar){
                leftFrontWheel.transform.localScale = new Vector3(2f,1f,1f);
                rightFrontWheel.transform.localScale = new Vector3(2f,1f,1f);
                leftRearWheel.transform.localScale = new Vector3(1.7f,1.7f,1.7f);
                rightRearWheel.transform.localScale = new Vector3(1.7f,1.7f,1.7f);
            }else if(this.parentVehicle.category == VehicleCategory.TopFuel){
                leftFrontWheel.transform.localScale = new Vector3(.5f,1f,1f);
                rightFrontWheel.transform.localScale = new Vector3(.5f,1f,1f);
                leftRearWheel.transform.localScale = new Vector3(1.7f,1.7f,1.7f);
                rightRearWheel.transform.localScale = new Vector3(1.7f,1.7f,1.7f);
            }else{
                leftFrontWheel.transform.localScale = new Vector3(2.175f,1.26f,1.26f);
                rightFrontWheel.transform.localScale = new Vector3(2.175f,1.26f,1.26f);
                leftRearWheel.transform.localScale = new Vector3(1.065f,1.308f,1.308f);
                rightRearWheel.transform.localScale = new Vector3(1.065f,1.308f,1.308f);
            }
        }else{
            if(this.parentVehicle.category == VehicleCategory.ProMod){
                leftFrontWheel.transform.localScale = new Vector3(1.2f,1.7f,1.7f);
                rightFrontWheel.transform.localScale = new Vector3(1.2f,1.7f,1.7f);
                leftRearWheel.transform.localScale = new Vector3(1.9f,1.8f,1.8f);
                rightRearWheel.transform.localScale = new Vector3(1.9f,1.8f,1.8f);
            }else if(this.parentVehicle.category == VehicleCategory.FunnyCar){
                leftFrontWheel.transform.localScale = new Vector3(1.5f,1.3f,1.3f);
                rightFrontWheel.transform.localScale = new Vector3(1.5f,1.3f,1.3f);
                leftRearWheel.transform.localScale = new Vector3(2.2f,1.9f,1.9f);
                rightRearWheel.transform.localScale = new Vector3(2.2f,1.9f,1.9f);
            }else if(this.parentVehicle.category == VehicleCategory.TopFuel){
                leftFrontWheel.transform.localScale = new Vector3(.5f,1.3f,1.3f);
                rightFrontWheel.transform.localScale = new Vector3(.5f,1.3f,1.3f);
                leftRearWheel.transform.localScale = new Vector3(2.2f,1.9f,1.9f);
                rightRearWheel.transform.localScale = new Vector3(2.2f,1.9f,1.9f);
            }else{
                leftFrontWheel.transform.localScale = new Vector3(1.5f,1.5f,1.5f);
                rightFrontWheel.transform.localScale = new Vector3(1.5f,1.5f,1.5f);
                leftRearWheel.transform.localScale = new Vector3(1.5f,1.5f,1.5f);
                rightRearWheel.transform.localScale = new Vector3(1.5f,1.5f,1.5f);
            }
        }
        // The new models take the saved local position and rotation of the models they replace.
        leftFrontWheel.transform.localPosition = lFHPosition;
        rightFrontWheel.transform.localPosition = rFHPosition;
        leftRearWheel.transform.localPosition = lRHPosition;
        rightRearWheel.transform.localPosition = rRHPosition;
        leftFrontWheel.transform.localRotation = lFHRotation;
        rightFrontWheel.transform.localRotation = rFHRotation;
        leftRearWheel.transform.localRotation = lRHRotation;
        rightRearWheel.transform.localRotation = rRHRotation;
        leftFrontWheel.layer = this.leftFrontHolder.layer;
        rightFrontWheel.layer = this.rightFrontHolder.layer;
        leftRearWheel.layer = this.leftRearHolder.layer;
        rightRearWheel.layer = this.rightRearHolder.layer;
        // The modifier mirrors the bead lock's x offset. On a fat left rear wheel it sits at 0.251
        // × -1 = -0.251.
        if(style.hasBeadLocks ){
            CreateBeadLock(leftRearWheel,-1,fatty);
            CreateBeadLock(rightRearWheel,1,fatty);
        }else{
            DestroyBeadLock(leftRearWheel);
            DestroyBeadLock(rightRearWheel);
        }
        // Slicks change only the rear wheels, by replacing their material slot 1.
        if(style.hasSlicks ){
            MakeWheelSlick(leftRearWheel);	
            MakeWheelSlick(rightRearWheel);
        }
        // Black runs before the colored fronts and rears, so a wheel color chosen in the style is
        // applied on top of the darkened material.
        if (this.isBlackWheels) {
            this.MakeWheelBlack (leftFrontWheel);
            this.MakeWheelBlack (rightFrontWheel);
            this.MakeWheelBlack (leftRearWheel);
            this.MakeWheelBlack (rightRearWheel);
        }
        if(style.hasColoredFronts){
            MakeWheelColored(leftFrontWheel, style.frontWheelColor);	
            MakeWheelColored(rightFrontWheel, style.frontWheelColor);
        }
        if(style.hasColoredRears){
            MakeWheelColored(leftRearWheel, style.rearWheelColor);	
            MakeWheelColored(rightRearWheel, style.rearWheelColor);
        }
        // Only the left front holder is checked for a Wheel component, and the other three holders
        // are assumed to have one too. Each Wheel is pointed at its new model.
        if(this.leftFrontHolder.GetComponent<Wheel>() != null){
            this.leftFrontHolder.GetComponent<Wheel>().model = leftFrontWheel;
            this.rightFrontHolder.GetComponent<Wheel>().model = rightFrontWheel;
            this.leftRearHolder.GetComponent<Wheel>().model = leftRearWheel;
            this.rightRearHolder.GetComponent<Wheel>().model = rightRearWheel;
        }
    }

    /// <summary>
    /// The renderer's material array is copied, slot 0 is edited, and the array is assigned back.
    /// The result is a dark grey (0.15) with mid-grey specular and zero gloss.
    /// </summary>
    private void MakeWheelBlack (GameObject wheel) {
        Material[] mats = new Material[wheel.GetComponent<Renderer> ().materials.Length];
        wheel.GetComponent<Renderer> ().materials.CopyTo (mats, 0);
        mats[0].SetFloat("_Reflection",0.4f);
        mats [0].SetColor ("_Color", new Color (0.15f, 0.15f, 0.15f));
        mats [0].SetColor ("_SpecColor", new Color (0.5f, 0.5f, 0.5f));
        mats [0].SetFloat ("_Gloss", 0);
        wheel.GetComponent<Renderer> ().materials = mats;
    }

    /// <summary>
    /// A white wheel color gets full reflection strength, 1.0, and any other color gets 0.85. The
    /// color is applied as the reflection tint.
    /// </summary>
    private void MakeWheelColored (GameObject wheel, Color color) {
        Material[] mats = new Material[wheel.GetComponent<Renderer> ().materials.Length];
        wheel.GetComponent<Renderer> ().materials.CopyTo (mats, 0);
        if (color == Color.white) {
            mats [0].SetFloat ("_ReflectionStrength", 1.0f);
        } else {
            mats [0].SetFloat ("_ReflectionStrength", 0.85f);
        }
        mats[0].SetColor("_ReflectionColor",color);
        wheel.GetComponent<Renderer>().materials= mats;
    }
    /// <summary>
    /// Does nothing when the car has no roll bar.
    /// </summary>
    public void SetRollbarColor(Color color){
        if (rollBar != null) {
            rollBar.material.SetColor ("_BaseColor", color);
        }
    }
    /// <summary>
    /// Requires at least two material slots. Slot 1 is set to the "DragWheel_Striped" resource
    /// material.
    /// </summary>
    private void MakeWheelSlick (GameObject wheel) {
        Material[] mats = new Material[wheel.GetComponent<Renderer> ().materials.Length];
        wheel.GetComponent<Renderer> ().materials.CopyTo (mats, 0);
        mats[1] = Resources.Load("DragWheel_Striped") as Material;
        wheel.GetComponent<Renderer>().materials= mats;
    }

    /// <summary>
    /// A new bead lock is made on every call and tinted with the style's beadLockColor. Fat wheels
    /// use a larger x offset and a smaller scale.
    /// </summary>
    private void CreateBeadLock (GameObject wheel, int modifier, bool onFatty) {
        GameObject beadLock = (GameObject)GameObject.Instantiate(Resources.Load("BeadLock"));
        beadLock.GetComponent<Renderer>().material.color = this.style.beadLockColor;
        beadLock.transform.parent = wheel.transform;
        if (!onFatty) {
            beadLock.transform.localPosition = new Vector3 (0.175f * modifier, 0, 0);
            beadLock.transform.localRotation = Quaternion.Euler (0, 90, -180);
            beadLock.transform.localScale = new Vector3 (0.244f, 0.244f, 0.281144f);
        } else {
            beadLock.transform.localPosition = new Vector3 (0.251f * modifier, 0f, 0);
            beadLock.transform.localRotation = Quaternion.Euler (0, 90, -180);
            beadLock.transform.localScale = new Vector3 (0.22f, 0.22f, 0.22f);
        }
        beadLock.layer = wheel.layer;
    }

    /// <summary>
    /// Every child of the wheel is destroyed, not only bead locks.
    /// </summary>
    private void DestroyBeadLock (GameObject wheel) {
        foreach (Transform child in wheel.transform) {
            Destroy (child.gameObject);
        }
    }

    /// <summary>
    /// The new color is stored in the style first, so the later calls and any future SetAccessories
    /// pass use it.
    /// </summary>
    public void SetColor(Color color){
        this.style.Color = color;
        float reflection = 0.5f;
        if (isExtraGloss) {
            reflection = chromeReflection;
        }
        alternativeMaterial = new Material(mainMaterial);
        // The wrap's reflection is 0 only when the chosen reflection is exactly 0, which happens
        // when chromeReflection is 0 and extra gloss is set. Otherwise it is 0.2. With the
        // defaults and extra gloss, the reflection is 0.3 and the wrap still gets 0.2.
        if (wrapControl != null && wrapControl.rend != null) {
            if(reflection == 0){
                wrapControl.rend.material.SetFloat ("_ReflectionStrength",0 );
            }else{
                wrapControl.rend.material.SetFloat ("_ReflectionStrength",0.2f );
            }
        }
        // A new material instance is placed in the body slot and becomes mainMaterial. This
        // happens before SetHoodColor and SetSpoilerColor run, so they read the new color.
        if (useAlternativeMaterial && bodyRenderer != null) {
            Material[] mats = new Material[bodyRenderer.materials.Length];
            bodyRenderer.materials.CopyTo(mats, 0);
            alternativeMaterial.SetColor("_BaseColor",color);
            mats[this.materialIndex] = alternativeMaterial;
            mainMaterial = alternativeMaterial;
            alternativeMaterial.SetFloat("_ReflectionStrength",reflection);
            if (style.isMatte) {
                alternativeMaterial.SetTexture ("_ReflectionMap", UIController.Instance.matteCubeMap);
            } else if (style.isExtraGloss) {
                alternativeMaterial.SetTexture ("_ReflectionMap", UIController.Instance.chromeCubeMap);
            } else {
                alternativeMaterial.SetTexture ("_ReflectionMap", UIController.Instance.normalCubeMap);
            }
            bodyRenderer.materials = mats;
            SetHoodColor();
            SetSpoilerColor();
        }else{
            // This branch requires bodyRenderer to be set. It reads the slot at materialIndex
            // directly.
            Material[] mats = new Material[bodyRenderer.materials.Length];
            bodyRenderer.materials.CopyTo(mats,0);
            // On this path the renderer's existing material in that slot is edited in place and
            // then becomes mainMaterial, so the copy made above is released.
            Destroy (alternativeMaterial);
            alternativeMaterial = mats[materialIndex];
            alternativeMaterial.SetColor("_BaseColor",color);
            alternativeMaterial.SetFloat("_ReflectionStrength",reflection);
            if (style.isMatte) {
                alternativeMaterial.SetTexture ("_ReflectionMap", UIController.Instance.matteCubeMap);
            } else if (style.isExtraGloss) {
                alternativeMaterial.SetTexture ("_ReflectionMap", UIController.Instance.chromeCubeMap);
            } else {
                alternativeMaterial.SetTexture ("_ReflectionMap", UIController.Instance.normalCubeMap);
            }
            mats[materialIndex] = alternativeMaterial;
            mainMaterial = alternativeMaterial;
            bodyRenderer.materials = mats;
            SetHoodColor();
            SetSpoilerColor();
        }
        // Body parts receive the same color and reflection as the body.
        SetBodyPartColors (style.Color, reflection);
    }
    /// <summary>
    /// Repaints using the color already stored in the style. SetAccessories calls this when
    /// forceColor is true.
    /// </summary>
    void SetColor(){
        float reflection = 0.5f;
        if(isExtraGloss){
            reflection = chromeReflection;
        }
        alternativeMaterial = new Material(mainMaterial);
        if (this.wrapControl != null && this.wrapControl.rend != null) {
            if(reflection == 0){
                wrapControl.rend.material.SetFloat ("_ReflectionStrength",0 );
            }else{
                wrapControl.rend.material.SetFloat ("_ReflectionStrength",0.2f );
            }
        }
        // This branch matches the alternative-material branch of SetColor(Color), except that the
        // color comes from style.Color.
        if (this.useAlternativeMaterial && this.bodyRenderer != null) {
            Material[] mats = new Material[this.bodyRenderer.materials.Length];
            bodyRenderer.materials.CopyTo(mats, 0);
            alternativeMaterial.SetColor("_BaseColor",style.Color);
            alternativeMaterial.SetFloat("_ReflectionStrength",reflection);
            if (style.isMatte) {
                alternativeMaterial.SetTexture ("_ReflectionMap", UIController.Instance.matteCubeMap);
            } else if (style.isExtraGloss) {
                alternativeMaterial.SetTexture ("_ReflectionMap", UIController.Instance.chromeCubeMap);
            } else {
                alternativeMaterial.SetTexture ("_ReflectionMap", UIController.Instance.normalCubeMap);
            }
            mats[materialIndex] = alternativeMaterial;
            mainMaterial = alternativeMaterial;
            bodyRenderer.materials = mats;
            SetHoodColor();
            SetSpoilerColor();
        }else{
            // Without the alternative material, mainMaterial itself is edited and the body
            // renderer's material array is not touched.
            mainMaterial.SetFloat("_ReflectionStrength", reflection);
            if (style.isMatte) {
                mainMaterial.SetTexture ("_ReflectionMap", UIController.Instance.matteCubeMap);
            } else if (style.isExtraGloss) {
                mainMaterial.SetTexture ("_ReflectionMap", UIController.Instance.chromeCubeMap);
            } else {
                mainMaterial.SetTexture ("_ReflectionMap", UIController.Instance.normalCubeMap);
            }
            mainMaterial.SetColor("_BaseColor", style.Color);
            SetHoodColor();
            SetSpoilerColor();
        }
        SetBodyPartColors (style.Color, reflection);
    }

    /// <summary>
    /// Only materials whose shader name contains "BEFFIO", in any case, are recolored. Every entry
    /// in bodyParts must have a MeshRenderer.
    /// </summary>
    public void SetBodyPartColors(Color color, float reflection){
        foreach(GameObject g in bodyParts){
            foreach(Material m in g.GetComponent<MeshRenderer>().materials){
                if(m.shader.name.ToUpper().Contains("BEFFIO")){
                    m.SetColor("_BaseColor",color);
                    m.SetFloat("_ReflectionStrength", reflection);
                    if (style.isMatte) {
                        m.SetTexture ("_ReflectionMap", UIController.Instance.matteCubeMap);
                    } else if (style.isExtraGloss) {
                        m.SetTexture ("_ReflectionMap", UIController.Instance.chromeCubeMap);
                    } else {
                        m.SetTexture ("_ReflectionMap", UIController.Instance.normalCubeMap);
                    }
                }
            }
        }
    }
}
