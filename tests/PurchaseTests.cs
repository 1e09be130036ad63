/*
 * Checks how Purchase splits a price between cash and gold and what it refuses. Each test seeds
 * cash and gold with Scene.SaveGame and then reads GameState after each call.
 */
using Xunit;

public class PurchaseTests
{
    [Fact]
    public void CashPaysFirstAndGoldWhenCashIsShort()
    {
        Scene.SaveGame("StreetCar02", 6000, 60);
        Assert.Equal(PurchaseStatus.COMPLETE, Purchase.Item(5000));
        Assert.Equal(1000, GameState.Cash);
        Assert.Equal(60, GameState.Gold);

        // Gold pays the part rate, 1 gold for 100 cash.
        Assert.Equal(PurchaseStatus.COMPLETE, Purchase.Item(5000));
        // The 1000 in cash is left alone: the whole 5000 goes to 50 gold, not part cash and part
        // gold.
        Assert.Equal(1000, GameState.Cash);
        Assert.Equal(10, GameState.Gold);
    }

    [Fact]
    public void GoldOnlyItemsAndVehiclesPayGoldAtTheirOwnRate()
    {
        Scene.SaveGame("StreetCar02", 100000, 150);
        Assert.Equal(PurchaseStatus.COMPLETE, Purchase.Item(5000, true));
        Assert.Equal(100000, GameState.Cash);
        // A gold-only price of 5000 costs 50 gold, the same rate, while a vehicle at 25000 takes
        // all 100 remaining gold, 250 cash per gold.
        Assert.Equal(100, GameState.Gold);

        Assert.Equal(PurchaseStatus.COMPLETE, Purchase.Item(25000, true, true));
        Assert.Equal(0, GameState.Gold);
    }

    [Fact]
    public void TooLittleOfBothIsRefusedAndNothingIsTaken()
    {
        Scene.SaveGame("StreetCar02", 4999, 49);
        // 4999 cash and 49 gold each fall one short of 5000 cash or 50 gold, so no payment path
        // succeeds.
        Assert.Equal(PurchaseStatus.INSUFFICIENT_FUNDS, Purchase.Item(5000));
        Assert.Equal(PurchaseStatus.INSUFFICIENT_FUNDS, Purchase.Item(5000, PaymentType.CASH));
        Assert.Equal(PurchaseStatus.INSUFFICIENT_FUNDS, Purchase.ItemForGold(50));
        Assert.Equal(4999, GameState.Cash);
        Assert.Equal(49, GameState.Gold);

        Assert.Equal(PurchaseStatus.COMPLETE, Purchase.ItemForGold(49));
        Assert.Equal(0, GameState.Gold);
    }
}
