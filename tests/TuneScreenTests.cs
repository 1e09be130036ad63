/*
 * Checks the TuneScreen flow. Activating the screen loads the current car's tune into the sliders
 * and sets the purchase blocks, prices and page labels, and the page methods walk the pages. The
 * buy methods charge through the shared cash and gold and unlock controls, and paging or closing
 * writes the sliders back into the saved tune. The constructor seeds a street car with 60000 cash
 * and 500 gold and builds the UI and screen for each test. Open reseeds the save and activates the
 * screen, and SavedTune reloads the car from the store so asserts see what was written rather than
 * the screen's copy.
 */
using UnityEngine;
using Xunit;

public class TuneScreenTests
{
    readonly UIController ui;
    readonly TuneScreen screen;

    public TuneScreenTests()
    {
        Scene.SaveGame("StreetCar02", 60000, 500);
        ui = Scene.UI();
        screen = Scene.TuneScreen();
    }

    /// <summary>
    /// Activation triggers the loading, and SetActive(true) on an object that is already active
    /// does not re-run it, so tests deactivate the screen before opening another car.
    /// </summary>
    TuneScreen Open(string car, int cash, int gold)
    {
        Scene.SaveGame(car, cash, gold);
        screen.gameObject.SetActive(true);
        return screen;
    }

    static bool Shown(GameObject block) { return block.activeSelf; }

    /// <summary>
    /// A part's controls sit as the first child of its buy block's parent, so hiding the block and
    /// showing the controls act on siblings.
    /// </summary>
    static GameObject Controls(GameObject block) { return block.transform.parent.GetChild(0).gameObject; }

    static TuneTable SavedTune()
    {
        Vehicle car = GameState.CurrentVehicle;
        car.LoadUserData(car.key);
        return car.tune;
    }

    [Fact]
    public void OpeningLoadsTheCarsTuneIntoTheSlidersAndSetsBlocksCostsAndPage()
    {
        Scene.SaveGame("StreetCar02", 60000, 500);
        Vehicle car = GameState.CurrentVehicle;
        car.LoadUserData(car.key);
        // These edits go to the live vehicle object without being saved, and the screen shows them
        // once it is activated. The transmission is installed here, so its buy block hides and its
        // controls show; the suspension is not bought, so it shows the reverse.
        car.tune.rearRatio = 4.1f;
        car.tune.launchRPM = 5200;
        car.AddModification(Modification.GetByName("Adjustable Transmission").id);

        screen.gameObject.SetActive(true);

        Assert.Equal(4.1f, screen.rearRatio.Value, 3);
        Assert.Equal(5200f, screen.launchRPM.Value, 1);
        Assert.Equal(18f, screen.tirePSI.Value, 3);
        Assert.False(Shown(screen.transmissionBlock));
        Assert.True(Shown(Controls(screen.transmissionBlock)));
        Assert.True(Shown(screen.suspensionBlock));
        Assert.False(Shown(Controls(screen.suspensionBlock)));
        Assert.True(Shown(screen.fuelBlock));
        // The two crew chief tunes cost 500 and 100 gold, and the custom tune costs $5,000 or 50
        // gold, the 100-to-1 rate from PurchaseTests.
        Assert.Equal("500", screen.continualTuningCost.text);
        Assert.Equal("100", screen.oneTimeTuneCost.text);
        Assert.Equal("$5,000", screen.customeTuneCashCost.text);
        Assert.Equal("50", screen.customeTuneGoldCost.text);
        // The pager starts on the first page, so no previous label shows.
        Assert.Equal("Drivetrain", screen.currentLabel.text);
        Assert.False(screen.previousLabel.gameObject.activeSelf);
        Assert.Equal("Launch", screen.nextLabel.text);
        Assert.False(screen.dataLoggerScreen.gameObject.activeSelf);
        Assert.False(Shown(screen.boostControllerBlockNoPowerAdder));
        Assert.True(Shown(screen.continualTuningBuyNow));
        Assert.False(screen.loading);
    }

    [Fact]
    public void ThePowerAdderPageIsNamedAfterTheAdderAndACarWithoutOneGetsTheNotice()
    {
        Open("StreetCar01", 0, 0);
        // Page 3 is the power adder page and takes its name from the adder, nitrous on
        // StreetCar01.
        Assert.Equal("Nitrous Jetting", screen.streetPages[3].name);
        Assert.False(Shown(screen.boostControllerBlockNoPowerAdder));

        screen.gameObject.SetActive(false);
        Open("StreetCar05", 0, 0);
        // StreetCar05 has no adder, so the notice replaces the boost controller block.
        Assert.True(Shown(screen.boostControllerBlockNoPowerAdder));
        Assert.False(Shown(screen.boostControllerBlock));
    }

    [Fact]
    public void PagesWalkWithTheirLabelsAndScreensAndTabsSwitch()
    {
        Open("StreetCar02", 0, 0);

        // The pages run in this order, as these steps and later tests walk them: Drivetrain,
        // Launch, Suspension, the adder page, Fuel, Timing, Help. Each NextPage shows the new page
        // and hides the old one.
        screen.NextPage();
        Assert.Equal("Launch", screen.currentLabel.text);
        Assert.Equal("Drivetrain", screen.previousLabel.text);
        Assert.Equal("Suspension", screen.nextLabel.text);
        Assert.True(screen.streetPages[1].activeSelf);
        Assert.False(screen.streetPages[0].activeSelf);

        // Six steps from Drivetrain reach Help, the last page, which hides the next label;
        // stepping back brings the label back.
        for (int i = 0; i < 5; i++) screen.NextPage();
        Assert.Equal("Help", screen.currentLabel.text);
        Assert.False(screen.nextLabel.gameObject.activeSelf);
        screen.PreviousPage();
        Assert.Equal("Timing", screen.currentLabel.text);
        Assert.True(screen.nextLabel.gameObject.activeSelf);

        // ShowScreen jumps straight to a page by name and shows mechanicBlock there.
        screen.ShowScreen("Help");
        Assert.True(screen.streetPages[6].activeSelf);
        Assert.False(screen.streetPages[5].activeSelf);
        Assert.True(Shown(screen.mechanicBlock));
        // Help's tab is buttons[3], and the selected tab's background is green while the others
        // are white.
        Assert.Equal(new Color(0, 1, 0), screen.buttons[3].transform.Find("Background").GetComponent<UISprite>().color);
        Assert.Equal(new Color(1, 1, 1), screen.buttons[0].transform.Find("Background").GetComponent<UISprite>().color);

        // HighlightButton moves the green to Launch's buttons[1] and turns Help's button back to
        // white.
        screen.HighlightButton("Launch");
        Assert.Equal(new Color(0, 1, 0), screen.buttons[1].transform.Find("Background").GetComponent<UISprite>().color);
        Assert.Equal(new Color(1, 1, 1), screen.buttons[3].transform.Find("Background").GetComponent<UISprite>().color);
    }

    [Fact]
    public void FunnyCarsAndTopFuelShowTheClutchAndDataLogViewsByPageName()
    {
        // Top fuel pages differ: the second page is Clutch Setup, and the data logger shows only
        // on the clutch and data log pages, each with its own view.
        Open("TopFuel01", 0, 0);
        Assert.Equal("No run logged yet", screen.dataLoggerScreen.logLabel.text);
        Assert.False(screen.dataLoggerScreen.gameObject.activeSelf);

        screen.NextPage();
        Assert.Equal("Clutch Setup", screen.currentLabel.text);
        Assert.True(screen.dataLoggerScreen.gameObject.activeSelf);
        Assert.True(screen.dataLoggerScreen.clutchTuningView.activeSelf);
        Assert.False(screen.dataLoggerScreen.dataLogView.activeSelf);

        screen.NextPage();
        Assert.True(screen.dataLoggerScreen.dataLogView.activeSelf);
        Assert.False(screen.dataLoggerScreen.clutchTuningView.activeSelf);

        // The fourth page uses neither view, so the logger hides.
        screen.NextPage();
        Assert.False(screen.dataLoggerScreen.gameObject.activeSelf);
    }

    [Fact]
    public void BuyingAPartChargesInstallsAndOpensItsControls()
    {
        Open("StreetCar02", 60000, 0);

        // The transmission costs 7500 cash; suspension and launch then cost 5000 and 4000.
        screen.BuyTransmission();
        Assert.Equal(52500, GameState.Cash);
        Assert.True(GameState.CurrentVehicle.HasModificationInstalled(Modification.GetByName("Adjustable Transmission").id));
        Assert.False(Shown(screen.transmissionBlock));
        Assert.True(Shown(Controls(screen.transmissionBlock)));

        screen.BuySuspension();
        Assert.False(Shown(screen.suspensionBlock));

        screen.BuyLaunch();
        Assert.False(Shown(screen.launchBlock));
        // The fuel block stays on offer after launch is bought.
        Assert.True(Shown(screen.fuelBlock));
        Assert.Equal(60000 - 7500 - 5000 - 4000, GameState.Cash);

        // Each stage 1 purchase costs 2500 and turns on three points of its curve control.
        screen.BuyStage1Fuel();
        Assert.False(Shown(screen.fuelBlock));
        Assert.Equal(3, System.Array.FindAll(screen.fuelControl.points, p => p.gameObject.activeSelf).Length);
        screen.BuyStage1Timing();
        Assert.False(Shown(screen.timingBlock));
        Assert.Equal(3, System.Array.FindAll(screen.timingControl.points, p => p.gameObject.activeSelf).Length);
        screen.BuyStage1BoostController();
        Assert.False(Shown(screen.boostControllerBlock));
        Assert.Equal(3, System.Array.FindAll(screen.boostControl.points, p => p.gameObject.activeSelf).Length);
        Assert.Equal(60000 - 7500 - 5000 - 4000 - 3 * 2500, GameState.Cash);

        // The parts stay bought when the screen is opened again.
        screen.gameObject.SetActive(false);
        screen.gameObject.SetActive(true);
        Assert.False(Shown(screen.transmissionBlock));
        Assert.False(Shown(screen.timingBlock));
    }

    [Fact]
    public void APartIsPaidInGoldWhenCashIsShortAndRefusedWhenBothAre()
    {
        Open("StreetCar02", 100, 60);
        // Suspension's 5000 is beyond the 100 cash, so it is paid as 50 gold and the cash stays
        // untouched.
        screen.BuySuspension();
        Assert.Equal(10, GameState.Gold);
        Assert.Equal(100, GameState.Cash);
        Assert.False(Shown(screen.suspensionBlock));

        // 7500 would need 75 gold with only 10 left. The purchase is refused with the funds popup,
        // the block stays, and nothing is added to the car.
        screen.BuyTransmission();
        Assert.StartsWith("You don't have enough funds to buy this.", ui.popupLabel.text);
        Assert.True(ui.popup.activeSelf);
        Assert.True(Shown(screen.transmissionBlock));
        Assert.False(GameState.CurrentVehicle.HasModification(Modification.GetByName("Adjustable Transmission").id));
    }

    [Fact]
    public void CrewChiefTunesChargeGoldTurnOnAndToggleWithTheirLabels()
    {
        Open("StreetCar02", 0, 600);

        // The continual fuel tune takes 500 of the 600 gold and turns on at once, and its buy
        // button gives way to an on/off button.
        screen.BuyMechanicFuelTune();
        Assert.Equal(100, GameState.Gold);
        Assert.True(GameState.CurrentVehicle.mechanicFuelTuneOn);
        Assert.True(Shown(screen.continualTuningOnOff));
        Assert.False(Shown(screen.continualTuningBuyNow));
        Assert.Equal("Turn Off", screen.continualTuningOnOffLabel.text);
        Assert.Equal("Tune applied!", ui.popupLabel.text);
        // ShowPage refreshes the current page so the fuel and timing crew chief blocks appear.
        screen.ShowPage();
        Assert.True(Shown(screen.fuelCrewChiefBlock));
        Assert.True(Shown(screen.timingCrewChiefBlock));

        // Each toggle flips the car's flag and the button's label together.
        screen.FuelTuningToggle();
        Assert.False(GameState.CurrentVehicle.mechanicFuelTuneOn);
        Assert.Equal("Turn On", screen.continualTuningOnOffLabel.text);
        screen.FuelTuningToggle();
        Assert.Equal("Turn Off", screen.continualTuningOnOffLabel.text);

        // The chassis tune takes the last 100 gold.
        screen.BuyMechanicChassisTune();
        Assert.Equal(0, GameState.Gold);
        Assert.True(GameState.CurrentVehicle.mechanicChassisTuneOn);
        Assert.Equal("Turn Off", screen.chassisTuningOnOffLabel.text);
        screen.ShowPage();
        Assert.True(Shown(screen.chassisCrewChiefBlock));
        // Four steps from Drivetrain reach Fuel, where the chassis crew chief block is hidden.
        for (int i = 0; i < 4; i++) screen.NextPage();
        Assert.Equal("Fuel", screen.currentLabel.text);
        Assert.False(Shown(screen.chassisCrewChiefBlock));
        screen.ChassisTuningToggle();
        Assert.Equal("Turn On", screen.chassisTuningOnOffLabel.text);

        // The confirmation closes itself.
        Host.Frame(ui.confirmationTime);
        Assert.False(ui.popup.activeSelf);
    }

    [Fact]
    public void ACrewChiefTuneWithoutTheGoldOpensBuyGold()
    {
        // Cash cannot pay for the chassis tune. 99 gold is one short of 100, so nothing is bought,
        // the gold is left as it was and the buy gold screen opens.
        Open("StreetCar02", 100000, 99);
        screen.BuyMechanicChassisTune();
        Assert.False(GameState.CurrentVehicle.boughtMechanicChassisTune);
        Assert.Equal(99, GameState.Gold);
        Assert.True(ui.buyGoldScreen.activeSelf);
        Assert.Equal("You didn't have enough gold to buy a tune!", ui.popupLabel.text);
    }

    [Fact]
    public void BuyTuneSetsATuneForTheCarsPowerAndClearTuneNeedsTwoTaps()
    {
        Open("StreetCar01", 6000, 0);
        PlayerPrefs.SetInt("IsMember", (int)MemberLevel.Gold);

        // BuyTune takes 4000 cash here and writes the tune for the car's power, matching
        // TuneTable.GetTune(530), to both the sliders and the save. The 3.73 check makes sure that
        // tune differs from stock.
        screen.BuyTune();
        // StreetCar01's 315 hp with stage 1 nitrous (215 hp).
        TuneTable bought = TuneTable.GetTune(530f);
        Assert.Equal(2000, GameState.Cash);
        Assert.Equal(bought.rearRatio, screen.rearRatio.Value, 3);
        Assert.Equal(bought.rearRatio, SavedTune().rearRatio, 3);
        Assert.NotEqual(3.73f, bought.rearRatio, 3);

        // The first tap only arms the reset and the saved tune stays; the second tap restores the
        // stock 3.73 rear ratio on the slider and in the save.
        screen.ClearTune();
        Assert.Equal("Tap again to confirm.", screen.clearTuneLabel.text);
        Assert.Equal(bought.rearRatio, SavedTune().rearRatio, 3);
        screen.ClearTune();
        Assert.Equal("Stock Tune", screen.clearTuneLabel.text);
        Assert.Equal(3.73f, screen.rearRatio.Value, 3);
        Assert.Equal(3.73f, SavedTune().rearRatio, 3);
        Assert.Equal("Tune reverted to stock!", ui.popupLabel.text);

        // With only 2000 left, a second tune is not bought: the buy gold screen opens and the cash
        // is unchanged.
        screen.BuyTune();
        Assert.True(ui.buyGoldScreen.activeSelf);
        Assert.Equal(2000, GameState.Cash);
    }

    [Fact]
    public void SlidersAreSavedIntoTheTuneOnAPageChangeAndOnClose()
    {
        Open("StreetCar02", 0, 0);
        // Slider values are written to the save only when the page changes or the screen closes.
        screen.rearRatio.Value = 4.5f;
        screen.launchRPM.Value = 4487.6f;
        screen.NextPage();
        Assert.Equal(4.5f, SavedTune().rearRatio, 3);
        // 4487.6 is stored as 4488, rounded to the nearest whole number rather than cut.
        Assert.Equal(4488, SavedTune().launchRPM);

        // The camera is locked first so the test can see Close unlock it.
        UIController.Instance.garageCamera.GetComponent<CameraRotate>().allowSwitching = false;
        UIController.Instance.garageCamera.GetComponent<CameraRotate>().disableSlide = true;
        screen.ShowGraphOnHide = true;
        screen.tirePSI.Value = 10f;
        // Close hides the screen, shows the dyno graph because ShowGraphOnHide is set, saves the
        // slider values, marks the tune as changed and frees the garage camera.
        screen.Close();
        Assert.False(screen.gameObject.activeSelf);
        Assert.True(screen.dynoGraph.activeSelf);
        Assert.Equal(10f, SavedTune().tirePSI, 3);
        Assert.True(GameState.CurrentVehicle.tuneChanged);
        Assert.True(UIController.Instance.garageCamera.GetComponent<CameraRotate>().allowSwitching);
        Assert.False(UIController.Instance.garageCamera.GetComponent<CameraRotate>().disableSlide);
    }
}
