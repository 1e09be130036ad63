/*
 * Drives the vehicle tuning screen. On enable it loads the current vehicle's saved tune into
 * TuningSlider controls and picks the street or top-fuel page list by vehicle class. It also shows
 * or hides purchase blocks over each tuning section, depending on which modifications the vehicle
 * has installed. Page navigation, purchases and the mechanic-tune toggles refresh the view through
 * ShowPage, ApplyBlocks or LoadTune, and ShowPage and Close write the slider values back through
 * SaveTune. The loading flag is true only inside OnEnable, so the setup there never saves a tune.
 */
using UnityEngine;
using System;

public class TuneScreen : ScreenController {

	/// <summary>
	/// Assigned in OnEnable, before LoadTune and ShowPage run.
	/// </summary>
	public static TuneScreen Instance;

	/// <summary>
	/// Pages for Street and ProMod vehicles, in display order; ShowPage treats index 0 as page 1.
	/// OnEnable may rename one of these pages in place, and ShowScreen finds pages by name.
	/// </summary>
	public GameObject[] streetPages;
	/// <summary>
	/// Used instead of streetPages when the vehicle class is TopFuel or FunnyCar.
	/// </summary>
	public GameObject[] topFuelPages;
	/// <summary>
	/// Tab buttons matched by GameObject name in ShowScreen and HighlightButton; each needs a child
	/// named Background that carries a UISprite.
	/// </summary>
	public GameObject[] buttons;

	public TuningSlider firstRatio;
	public TuningSlider secondRatio;
	public TuningSlider thirdRatio;
	public TuningSlider fourthRatio;
	public TuningSlider fifthRatio;
	public TuningSlider sixthRatio;	
	public TuningSlider rearRatio;	
	public TuningSlider launchRPM;	
	public TuningSlider revLimiter;	
	public TuningSlider wheelieBarHeight;	
	public TuningSlider tirePSI;	
	public TuningSlider delayBox;	
	public TuningSlider fuelRate;	
	public TuningSlider ignitionTiming;	
	public TuningSlider rearRebound;	
	public TuningSlider rearCompression;	
	public TuningSlider rearTravel;
	public TuningSlider rearStiffness;	
	public TuningSlider shiftLight;

	public UILabel clearTuneLabel;

	/// <summary>
	/// Arms the two-tap confirmation in ClearTune: the first call sets it, and a later call made
	/// while it is set performs the reset and clears it.
	/// </summary>
	public bool reallyClearTune;

    public UILabel customeTuneCashCost;
    public UILabel customeTuneGoldCost;


    public UILabel continualTuningCost;
    public UILabel oneTimeTuneCost;


	public GameObject transmissionBlock;
	public GameObject suspensionBlock;
	public GameObject launchBlock;
    public GameObject mechanicBlock;
	public GameObject fuelBlock;
	public GameObject timingBlock;
	public GameObject boostControllerBlock;
    /// <summary>
    /// Shown instead of boostControllerBlock when the vehicle has no power adder.
    /// </summary>
    public GameObject boostControllerBlockNoPowerAdder;

	Modification transmissionModification;
	Modification suspensionModification;
	Modification launchModification;

	Modification timingStage1Modification;
	Modification timingStage2Modification;
	Modification timingStage3Modification;

	Modification fuelStage1Modification;
	Modification fuelStage2Modification;
	Modification fuelStage3Modification;

	Modification stage1BoostControllerModification;
	Modification stage2BoostControllerModification;
	Modification stage3BoostControllerModification;

	public CurveControl fuelControl;
	public CurveControl timingControl;
	public CurveControl boostControl;

	/// <summary>
	/// 1-based index into the active page array. ShowPage reads pages[currentPageIndex - 1], so the
	/// index must stay within 1..pages.Length. OnEnable does not reset it, so re-enabling the
	/// screen returns to the last page shown.
	/// </summary>
	public int currentPageIndex = 1;

	public GameObject streetButtons;
	public GameObject proModButtons;
	public GameObject topFuelButtons;

	public UILabel previousLabel;
	public UILabel nextLabel;
	public UILabel currentLabel;

	public DataLoggerScreen dataLoggerScreen;

	/// <summary>
	/// Read in OnDisable to decide whether dynoGraph is shown once this screen is hidden.
	/// </summary>
	public bool ShowGraphOnHide;
	public GameObject dynoGraph;

	public GameObject oneTimeTuning;
	public GameObject continualTuningBuyNow;
	public GameObject continualTuningOnOff;
	public UILabel continualTuningOnOffLabel;

	public GameObject chassisTuningBuyNow;
	public GameObject chassisTuningOnOff;
	public UILabel chassisTuningOnOffLabel;


    public GameObject timingCrewChiefBlock, fuelCrewChiefBlock, chassisCrewChiefBlock;

	/// <summary>
	/// SaveTune returns early while this is true, so the ShowPage call inside OnEnable does not
	/// trigger a save.
	/// </summary>
	public bool loading = false; 

	/// <summary>
	/// Order matters here: LoadTune fills the sliders before ShowPage, and the modification lookups
	/// must finish before ApplyBlocks reads their ids.
	/// </summary>
	void OnEnable () {

        loading = true;

        foreach (var page in streetPages)
        {
            // A page named either Boost Control or Nitrous Jetting is renamed to match the power
            // adder type, which changes the label ShowPage puts on it. With no power adder, its
            // name stays as it was.
            if (page.name == "Boost Control" || page.name == "Nitrous Jetting")
            {
                // if nitrous
                if(GameState.CurrentVehicle.PowerAdder != null)
                {
                    if (GameState.CurrentVehicle.PowerAdder.Type == PowerAdderType.Nitrous)
                    {
                        page.name = "Nitrous Jetting";
                    }
                    else
                    {
                        page.name = "Boost Control";
                    }
                }
            }
        }

        if (GameState.CurrentVehicle.PowerAdder == null)
        {
            boostControllerBlockNoPowerAdder.SetActive(true);
        }
        else
        {
            boostControllerBlockNoPowerAdder.SetActive(false);
        }

		Instance = this;

		LoadTune();

		streetButtons.SetActive(false);
		proModButtons.SetActive(false);
		topFuelButtons.SetActive(false);

		// These gold prices come from the same cash amounts that BuyMechanicFuelTune (50000) and
		// BuyMechanicChassisTune (10000) charge.
		continualTuningCost.text = Utility.CashCostToGoldCost(50000).ToString();
		oneTimeTuneCost.text = Utility.CashCostToGoldCost(10000).ToString();


		// Hidden by default; only the Top Fuel and Funny Car branch turns it back on.
		dataLoggerScreen.gameObject.SetActive(false);

		// Only Street, ProMod, TopFuel and FunnyCar reach a ShowPage call.
		if(GameState.CurrentVehicle.Class == VehicleClass.Street)
		{
			ShowPage();
		}
		else if(GameState.CurrentVehicle.Class == VehicleClass.ProMod)
		{
			ShowPage();
		}
		else if(GameState.CurrentVehicle.Class == VehicleClass.TopFuel || GameState.CurrentVehicle.Class == VehicleClass.FunnyCar)
        {
            // These classes open on the clutch view of the last data log. ShowPage then turns the
            // logger off again unless the current page is named Data Log or Clutch Setup.
            dataLoggerScreen.Populate(GameState.LastDataLog);
            dataLoggerScreen.ShowClutchTuning();
			dataLoggerScreen.gameObject.SetActive(true);
			ShowPage();
		}

		transmissionModification = Modification.GetByName("Adjustable Transmission");
		suspensionModification = Modification.GetByName("Adjustable Suspension");
		launchModification = Modification.GetByName("Adjustable Computer");

		// These lookups pass the vehicle class, so each class may resolve to its own modification
		// record; the three adjustable modifications above are looked up by name alone.
		stage1BoostControllerModification = Modification.GetByName("3-Way Nitrous/Boost Controller", GameState.CurrentVehicle.Class);
		stage2BoostControllerModification = Modification.GetByName("6-Way Nitrous/Boost Controller", GameState.CurrentVehicle.Class);
		stage3BoostControllerModification = Modification.GetByName("8-Way Nitrous/Boost Controller", GameState.CurrentVehicle.Class);

		timingStage1Modification = Modification.GetByName("3-Way Timing Controller", GameState.CurrentVehicle.Class);
		timingStage2Modification = Modification.GetByName("6-Way Timing Controller", GameState.CurrentVehicle.Class);
		timingStage3Modification = Modification.GetByName("8-Way Timing Controller", GameState.CurrentVehicle.Class);

		fuelStage1Modification = Modification.GetByName("3-Way Fuel Controller", GameState.CurrentVehicle.Class);
		fuelStage2Modification = Modification.GetByName("6-Way Fuel Controller", GameState.CurrentVehicle.Class);
		fuelStage3Modification = Modification.GetByName("8-Way Fuel Controller", GameState.CurrentVehicle.Class);

		ApplyBlocks();

        // This is the same discounted 5000 cash price that BuyTune charges.
        customeTuneCashCost.text = Utility.MemberDiscount(5000).ToString("$0,0");
        customeTuneGoldCost.text = Utility.CashCostToGoldCost(Utility.MemberDiscount(5000)).ToString();

		loading = false;
	}


	/// <summary>
	/// Charges the gold equivalent of 10000 cash, marks the chassis tune as bought and switches it
	/// on. It then reloads so the on/off button replaces the buy button.
	/// </summary>
	public void BuyMechanicChassisTune()
	{
		PurchaseStatus result = Purchase.ItemForGold(Utility.CashCostToGoldCost(10000));
		if(result == PurchaseStatus.COMPLETE)
		{
			GameState.CurrentVehicle.boughtMechanicChassisTune = true;
			GameState.CurrentVehicle.SetMechanicChassisTune(true);

			LoadTune();
			UIController.Instance.PopMessage("Tune applied!", true);
		}
		else
		{
			UIController.Instance.BuyGold("You didn't have enough gold to buy a tune!");
		}
	}

    /// <summary>
    /// Same flow as the chassis tune, at the gold equivalent of 50000 cash.
    /// </summary>
    public void BuyMechanicFuelTune()
    {
        PurchaseStatus result = Purchase.ItemForGold(Utility.CashCostToGoldCost(50000));
        if(result == PurchaseStatus.COMPLETE)
        {
            GameState.CurrentVehicle.boughtMechanicFuelTune = true;
            GameState.CurrentVehicle.SetMechanicFuelTune(true);

            LoadTune();
            UIController.Instance.PopMessage("Tune applied!", true);
        }
        else
        {
            UIController.Instance.BuyGold("You didn't have enough gold to buy a tune!");
        }
    }

	/// <summary>
	/// Toggles dynoGraph to match ShowGraphOnHide, so the graph's state after hiding is set before
	/// this screen goes away.
	/// </summary>
	public void OnDisable()
	{
		if(ShowGraphOnHide)
		{
			dynoGraph.SetActive(true);
		}
		else
		{
			dynoGraph.SetActive(false);
		}
	}

	/// <summary>
	/// Recomputes every purchase block from the installed modifications. Single modifications go
	/// through ShowBlock, which also flips the block's siblings. Each staged controller block hides
	/// if any one of its stages is installed.
	/// </summary>
	void ApplyBlocks()
	{
		ApplyBlock(transmissionModification, transmissionBlock);
		ApplyBlock(suspensionModification, suspensionBlock);
		ApplyBlock(launchModification, launchBlock);
        ApplyPowerAdderBlock(new Modification[] { stage1BoostControllerModification, stage2BoostControllerModification, stage3BoostControllerModification }, boostControllerBlock);
	    ApplyBlock(new Modification[] { fuelStage1Modification, fuelStage2Modification, fuelStage3Modification }, fuelBlock);
		ApplyBlock(new Modification[] { timingStage1Modification, timingStage2Modification, timingStage3Modification }, timingBlock);
	}

	/// <summary>
	/// Hides mechanicBlock only when all three adjustable modifications are present; it checks
	/// HasModification, whereas ApplyBlock checks HasModificationInstalled.
	/// </summary>
	public void ApplyMechanicBlock()
	{
		if(GameState.CurrentVehicle.HasModification(transmissionModification.id)
		   && GameState.CurrentVehicle.HasModification(suspensionModification.id)
		   && GameState.CurrentVehicle.HasModification(launchModification.id))
		{
			mechanicBlock.SetActive(false);
		}
		else
		{
			mechanicBlock.SetActive(true);	
		}
	}

    void OnStart()
    {
    }

	public void HideAll()
	{
		foreach (var page in streetPages) {
			page.SetActive(false);
		}
		foreach (var page in topFuelPages) {
			page.SetActive(false);
		}
	}

	/// <summary>
	/// Sets block to shouldShow and every sibling under the same parent to the opposite, so hiding
	/// a purchase block reveals the controls next to it. The block must have a parent transform.
	/// </summary>
	void ShowBlock(bool shouldShow, GameObject block)
	{
		Transform parent = block.transform.parent;

		foreach (Transform child in parent)
		{
			if(child.gameObject == block)
			{
				child.gameObject.SetActive(shouldShow);
			}
			else
			{
				child.gameObject.SetActive(!shouldShow);
			}
		}
	}

    /// <summary>
    /// With no power adder, the purchase block is hidden in favour of
    /// boostControllerBlockNoPowerAdder. Otherwise the block shows unless any listed stage is
    /// installed; for example, with only the 6-Way controller installed, it ends hidden.
    /// </summary>
    public void ApplyPowerAdderBlock(Modification[] modifications, GameObject block)
    {
        if (GameState.CurrentVehicle.PowerAdder == null)
        {
            block.SetActive(false);
            boostControllerBlockNoPowerAdder.SetActive(true);
        }
        else
        {
            boostControllerBlockNoPowerAdder.SetActive(false);
            block.SetActive(true);
            foreach(var modification in modifications)
            {
                if (GameState.CurrentVehicle.HasModificationInstalled(modification.id))
                {
                    block.SetActive(false);
                }
            }
        }
    }

	/// <summary>
	/// The block starts visible and is hidden if any listed modification is installed; its siblings
	/// are left untouched.
	/// </summary>
	public void ApplyBlock(Modification[] modifications, GameObject block)
	{
		block.SetActive(true);
		foreach(var modification in modifications)
		{
			if(GameState.CurrentVehicle.HasModificationInstalled(modification.id))
			{
				block.SetActive(false);
			}
		}
	}

	public void ApplyBlock(Modification modification, GameObject block)
	{
		//if installed turn off
		if(GameState.CurrentVehicle.HasModificationInstalled(modification.id))
		{
			ShowBlock(false, block);
		}
		else
		{
			ShowBlock(true, block);
		}
	}

	public void NextPage()
	{
		currentPageIndex++;
		ShowPage();
	}

	public void PreviousPage()
	{
		currentPageIndex--;

		ShowPage();
	}
		
	/// <summary>
	/// With five pages and currentPageIndex 1, the previous label is hidden, the next label shows
	/// pages[1].name, and pages[0] becomes visible. At index 5 the next label is hidden instead.
	/// </summary>
	public void ShowPage()
	{
		HideAll();

		GameObject[] pages = streetPages;
		if(GameState.CurrentVehicle.Class == VehicleClass.TopFuel || GameState.CurrentVehicle.Class == VehicleClass.FunnyCar)
		{
			pages = topFuelPages;
		}

		if(currentPageIndex == 1)
		{
			previousLabel.gameObject.SetActive(false);
		}
		else
		{
			previousLabel.gameObject.SetActive(true);
			previousLabel.text = pages[currentPageIndex - 2].name;
		}

		if(currentPageIndex == pages.Length)
		{
			nextLabel.gameObject.SetActive(false);
		}
		else
		{
			nextLabel.gameObject.SetActive(true);
			nextLabel.text = pages[currentPageIndex].name;
		}

		GameObject currentPage = pages[currentPageIndex - 1];
		currentPage.SetActive(true);
		currentLabel.text = currentPage.name;

		// The shared dataLoggerScreen stays visible only on pages with these exact names, each in
		// its own view.
		if(currentPage.name == "Data Log")
		{
			dataLoggerScreen.gameObject.SetActive(true);
			dataLoggerScreen.ShowDataLog();
		}
		else if(currentPage.name == "Clutch Setup")
		{
            dataLoggerScreen.gameObject.SetActive(true);
            dataLoggerScreen.ShowClutchTuning();
		}
		else
		{
			dataLoggerScreen.gameObject.SetActive(false);
		}

		// The chassis crew-chief overlay appears only on the Drivetrain, Launch and Suspension
		// pages. The fuel and timing overlays below follow the fuel tune setting on every page.
		if(GameState.CurrentVehicle.mechanicChassisTuneOn)
		{
			if(currentPage.name == "Drivetrain" || currentPage.name == "Launch" || currentPage.name == "Suspension")
			{
				chassisCrewChiefBlock.SetActive(true);
			}
			else
			{
				chassisCrewChiefBlock.SetActive(false);
			}
		}
		else
		{
			chassisCrewChiefBlock.SetActive(false);
		}

		if(GameState.CurrentVehicle.mechanicFuelTuneOn)
		{
			fuelCrewChiefBlock.SetActive(true);
			timingCrewChiefBlock.SetActive(true);
		}
		else
		{
			fuelCrewChiefBlock.SetActive(false);
			timingCrewChiefBlock.SetActive(false);
		}


        // Saves on every page change, except while loading is set.
        SaveTune();
	}

	/// <summary>
	/// Charges modification.cost in cash. On success it adds the modification, recomputes all
	/// blocks and, if block2 is given, hides block2 while showing its siblings. Statuses other than
	/// COMPLETE and INSUFFICIENT_FUNDS show no message.
	/// </summary>
	public void BuyModification(Modification modification, GameObject block, GameObject block2 = null)
	{
		PurchaseStatus result = Purchase.Item(modification.cost);
		if(result == PurchaseStatus.COMPLETE)
		{
			if(GameState.CurrentVehicle != null)
			{
				GameState.CurrentVehicle.AddModification(modification.id);
			}
			ApplyBlocks();
			if(block2 != null)
			{
				ShowBlock(false, block2);
			}
		}
		else if(result == PurchaseStatus.INSUFFICIENT_FUNDS)
		{
			UIController.Instance.PopMessage("You don't have enough funds to buy this. You'll need to exit or complete this race and then tap the green \"+\" at the top right of the screen to buy gold");
		}

	}

	public void BuyTransmission()
	{
		BuyModification(transmissionModification, transmissionBlock);
	}

	public void BuySuspension()
	{
		BuyModification(suspensionModification, suspensionBlock);
	}

	public void BuyStage1BoostController()
	{
        // Hidden up front; if the purchase completes, ApplyBlocks sets it again from the vehicle's
        // power adder.
        boostControllerBlockNoPowerAdder.SetActive(false);
		BuyModification(stage1BoostControllerModification, boostControllerBlock);
		// The curve control is refreshed whatever the purchase result.
		boostControl.Refresh();
	}

	public void BuyStage1Timing()
	{
		BuyModification(timingStage1Modification, timingBlock);
		timingControl.Refresh();
	}

	public void BuyStage1Fuel()
	{
		BuyModification(fuelStage1Modification, fuelBlock);
		fuelControl.Refresh();
	}

	public void BuyLaunch()
	{
		BuyModification(launchModification, launchBlock);
	}

	/// <summary>
	/// Calls LoadUserData with the current vehicle key before reading its tune, then pushes the
	/// tune values into the sliders. It also switches each mechanic tune between its buy button and
	/// its on/off button.
	/// </summary>
	public void LoadTune()
	{
		Debug.Log("Loading tune for: " + GameState.CurrentVehicleKey);
		GameState.CurrentVehicle.LoadUserData(GameState.CurrentVehicleKey);
		TuneTable t = GameState.CurrentVehicle.tune;
		Debug.Log("REAR: " + t.rearRatio);
		firstRatio.Value = t.firstRatio;
		secondRatio.Value = t.secondRatio;
		thirdRatio.Value = t.thirdRatio;
		fourthRatio.Value = t.fourthRatio;
		fifthRatio.Value = t.fifthRatio;
		sixthRatio.Value = t.sixthRatio;
		rearRatio.Value = t.rearRatio;
		launchRPM.Value = t.launchRPM;
		// The rev limiter slider maps to maxRPM.
		revLimiter.Value = t.maxRPM;
		tirePSI.Value = t.tirePSI;
		rearRebound.Value = t.rearRebound;
		rearCompression.Value = t.rearCompression;
		rearTravel.Value = t.rearTravel;
		rearStiffness.Value = t.rearStiffness;
		shiftLight.Value = t.shiftLight;
		delayBox.Value = t.delayBox;
		wheelieBarHeight.Value = t.wheelieBarHeight;

		if(GameState.CurrentVehicle.boughtMechanicFuelTune)
		{
			continualTuningBuyNow.SetActive(false);
			continualTuningOnOff.SetActive(true);
			if(GameState.CurrentVehicle.mechanicFuelTuneOn)
			{
				// The label names the action the button will take, so an active tune reads Turn
				// Off.
				continualTuningOnOffLabel.text = "Turn Off";
			}
			else
			{
				continualTuningOnOffLabel.text = "Turn On";
			}
		}
		else
		{
			continualTuningOnOff.SetActive(false);
			continualTuningBuyNow.SetActive(true);
		}


		if(GameState.CurrentVehicle.boughtMechanicChassisTune)
		{
			chassisTuningBuyNow.SetActive(false);
			chassisTuningOnOff.SetActive(true);
			if(GameState.CurrentVehicle.mechanicChassisTuneOn)
			{
				chassisTuningOnOffLabel.text = "Turn Off";
			}
			else
			{
				chassisTuningOnOffLabel.text = "Turn On";
			}
		}
		else
		{
			chassisTuningOnOff.SetActive(false);
			chassisTuningBuyNow.SetActive(true);
		}
	}

	/// <summary>
	/// Flips the fuel tune state, then reloads so the button label follows.
	/// </summary>
	public void FuelTuningToggle()
	{
		if(!GameState.CurrentVehicle.mechanicFuelTuneOn)
		{
			GameState.CurrentVehicle.SetMechanicFuelTune(true);
		}
		else
		{
			GameState.CurrentVehicle.SetMechanicFuelTune(false);
		}

		LoadTune();
	}

	public void ChassisTuningToggle()
	{
		if(!GameState.CurrentVehicle.mechanicChassisTuneOn)
		{
			GameState.CurrentVehicle.SetMechanicChassisTune(true);
		}
		else
		{
			GameState.CurrentVehicle.SetMechanicChassisTune(false);
		}

		LoadTune();
	}

	/// <summary>
	/// Deactivating first fires OnDisable, which applies ShowGraphOnHide; the save still runs
	/// afterwards, since loading is false outside OnEnable. It then sets tuneChanged and re-enables
	/// switching and sliding on the garage camera.
	/// </summary>
	public void Close()
	{
		this.gameObject.SetActive(false);
		SaveTune();
		GameState.CurrentVehicle.tuneChanged = true;
		UIController.Instance.garageCamera.GetComponent<CameraRotate>().allowSwitching = true;
		UIController.Instance.garageCamera.GetComponent<CameraRotate>().disableSlide = false;
	}

	/// <summary>
	/// Shows the one street page whose name equals name and hides the rest, then colours the
	/// matching button green and all others white. For Help, ApplyMechanicBlock runs on each pass
	/// of the page loop.
	/// </summary>
	public override void ShowScreen(string name)
	{
		foreach (var page in streetPages) {

            if (name == "Help")
            {
                ApplyMechanicBlock();
            }
            
            if (page.name == name)
			{
				page.SetActive(true);
			}
			else
			{
				page.SetActive(false);
			}
		}

		foreach (var button in buttons) {
			if (button.name == name)
			{
				button.transform.FindChild("Background").gameObject.GetComponent<UISprite>().color = new Color(0F, 1F, 0F);
			}
			else
			{
				button.transform.FindChild("Background").gameObject.GetComponent<UISprite>().color = new Color(1F, 1F, 1F);
			}
		}
	}

	/// <summary>
	/// Same button colouring as ShowScreen, without touching any page.
	/// </summary>
	public void HighlightButton(string name)
	{
		foreach(var button in buttons)
		{
			if(button.name == name)
			{
				button.transform.FindChild("Background").gameObject.GetComponent<UISprite>().color = new Color(0F, 1F, 0F);
			}
			else
			{
				button.transform.FindChild("Background").gameObject.GetComponent<UISprite>().color = new Color(1F, 1F, 1F);
			}
		}
	}

    /// <summary>
    /// Charges the discounted 5000 cash price and replaces the tune with the one TuneTable.GetTune
    /// picks for the vehicle's total power. It then saves that tune and loads it into the sliders.
    /// </summary>
    public void BuyTune() 
    {
        PurchaseStatus result = Purchase.Item(Utility.MemberDiscount(5000));
        if (result == PurchaseStatus.COMPLETE)
        {
            GameState.CurrentVehicle.tune = TuneTable.GetTune(GameState.CurrentVehicle.TotalPower);
            GameState.CurrentVehicle.Save();
            LoadTune();
            UIController.Instance.PopMessage("Tune has been applied. Good luck!");
        }
        else if(result == PurchaseStatus.INSUFFICIENT_FUNDS)
        {
            UIController.Instance.BuyGold(true);
        }
        else
        {
            UIController.Instance.PopMessage("There was an error :(");
        }
    }

	/// <summary>
	/// The first call only warns and arms reallyClearTune. The next call resets the tune to
	/// LoadDefaults2 values, saves, reloads the sliders and disarms the flag.
	/// </summary>
	public void ClearTune()
	{
		if(reallyClearTune)
		{
			TuneTable t = new TuneTable();
			t.LoadDefaults2();
			GameState.CurrentVehicle.tune = t;
			GameState.CurrentVehicle.Save();
			LoadTune();
			reallyClearTune = false;
			clearTuneLabel.text = "Stock Tune";
			UIController.Instance.PopMessage("Tune reverted to stock!");
		}
		else
		{
	        UIController.Instance.PopMessage("Doing this will revert the tune back to stock! After tapping \"OK\" you must tap the clear button again to confirm this is really what you want to do!");
			clearTuneLabel.text = "Tap again to confirm.";
			reallyClearTune = true;
		}
	}

	/// <summary>
	/// Builds a fresh TuneTable from the sliders and makes it the vehicle's tune before saving.
	/// launchRPM and shiftLight are rounded to whole numbers; for example, 6499.6 becomes 6500.
	/// </summary>
	public void SaveTune()
	{
		if(loading == true)
		{
			return;
		}

		TuneTable t = new TuneTable();
		t.firstRatio = firstRatio.Value;
		t.secondRatio = secondRatio.Value;
		t.thirdRatio = thirdRatio.Value;
		t.fourthRatio = fourthRatio.Value;
		t.fifthRatio = fifthRatio.Value;
		t.sixthRatio = sixthRatio.Value;
		t.rearRatio = rearRatio.Value;

		t.launchRPM = Mathf.RoundToInt(launchRPM.Value);
		t.maxRPM = revLimiter.Value;
		t.tirePSI = tirePSI.Value;
		t.rearRebound = rearRebound.Value;
		t.rearCompression = rearCompression.Value;
		t.rearTravel = rearTravel.Value;
		t.rearStiffness = rearStiffness.Value;
		t.shiftLight = Mathf.RoundToInt(shiftLight.Value);
		t.wheelieBarHeight = wheelieBarHeight.Value;
		t.delayBox = delayBox.Value;

		GameState.CurrentVehicle.tune = t;
		Debug.Log("Saving tune: " + GameState.CurrentVehicle.key);
		GameState.CurrentVehicle.Save();
	}

	void Update()
	{
	}
}
