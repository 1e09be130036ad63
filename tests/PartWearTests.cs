/*
 * Checks that PartsDegredation tracks run counts and conditions for each part and turns lost
 * condition into repair costs. Each test builds a tracker for a vehicle class and power adder,
 * feeds it runs through AddRun, and may force a failure with BlownEngine before it reads
 * conditions and costs.
 */
using Xunit;

public class PartWearTests
{
    [Fact]
    public void RunsWearThePartsAndRaiseTheRepairCosts()
    {
        PartsDegredation wear = new PartsDegredation(VehicleClass.Street, PowerAdderType.Turbo);
        Assert.Equal(0, wear.EngineCost);
        Assert.Equal(0, wear.PowerAdderCost);

        // Twenty-five runs wear the engine and the turbo, but the asserts below require tires and
        // chassis to stay at full condition with no cost.
        for (int i = 0; i < 25; i++) wear.AddRun();

        Assert.Equal(25, wear.PowerAdder.Runs);
        Assert.Equal(.9f, wear.Engine.Condition);
        // Condition falls to .9 while current performance stays at 1, so the two values are
        // tracked apart.
        Assert.Equal(1f, wear.Engine.CurrentPerformance);
        Assert.Equal(1500, wear.EngineCost);
        Assert.Equal(1944, wear.PowerAdderCost);
        Assert.Equal(1f, wear.Tires.Condition);
        Assert.Equal(0, wear.TiresCost);
        Assert.Equal(1f, wear.Chassis.Condition);
        Assert.Equal(0, wear.ChassisCost);

        wear.BlownEngine();
        // 4500 at .7 keeps the same ratio to lost condition as 1500 at .9: three times the loss
        // for three times the cost.
        Assert.Equal(.7f, wear.Engine.Condition);
        Assert.Equal(4500, wear.EngineCost);
    }

    [Fact]
    public void EachClassHasItsOwnRunLimitsAndPrices()
    {
        PartsDegredation proMod = new PartsDegredation(VehicleClass.ProMod, PowerAdderType.Nitrous);
        PartsDegredation topFuel = new PartsDegredation(VehicleClass.TopFuel, PowerAdderType.Blower);
        PartsDegredation funnyCar = new PartsDegredation(VehicleClass.FunnyCar, PowerAdderType.Blower);
        for (int i = 0; i < 10; i++)
        {
            proMod.AddRun();
            topFuel.AddRun();
            funnyCar.AddRun();
        }
        Assert.Equal(.9f, proMod.Plugs.Condition);
        Assert.Equal(.7f, topFuel.Plugs.Condition);
        Assert.Equal(.9f, topFuel.Tires.Condition);
        // After the same ten runs, the funny car's tire cost must equal the top fuel car's.
        Assert.Equal(topFuel.TiresCost, funnyCar.TiresCost);
        proMod.BlownEngine();
        topFuel.BlownEngine();
        Assert.Equal(9500, proMod.EngineCost);
        Assert.Equal(15000, topFuel.EngineCost);
        Assert.Equal(1000, topFuel.PlugsCost);
    }

    [Fact]
    public void WithoutAPowerAdderItDoesNotWear()
    {
        PartsDegredation wear = new PartsDegredation(VehicleClass.Street, PowerAdderType.None);
        // With no adder, runs still count on the engine but never on the adder part.
        for (int i = 0; i < 40; i++) wear.AddRun();
        Assert.Equal(0, wear.PowerAdder.Runs);
        Assert.Equal(0, wear.PowerAdderCost);
        Assert.Equal(40, wear.Engine.Runs);
    }
}
