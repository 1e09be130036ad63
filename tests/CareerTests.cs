/*
 * Checks that a career survives a save and a fresh load through PlayerProgress. It starts from a
 * new game made by Scene.SaveGame, sets licences, territories, win and loss counts and a rank, and
 * saves. It then reads everything back from a second PlayerProgress object, including the
 * per-class and total win counts.
 */
using System.Collections.Generic;
using Xunit;

public class CareerTests
{
    [Fact]
    public void ProgressIsSavedAndLoadedWithLicencesAndTerritories()
    {
        Scene.SaveGame("StreetCar02", 0, 0);
        PlayerProgress.Instance = null;
        PlayerProgress progress = PlayerProgress.Instance;
        Assert.Equal(0, progress.TotalRacesWon);
        Assert.False(progress.HasLicense(PlayerLicense.PRO_MOD));

        progress.Licenses.Add(PlayerLicense.AMATUER_STREET);
        progress.Licenses.Add(PlayerLicense.PRO_MOD);
        progress.UnlockedTerritories.Add(Territory.SOUTH);
        progress.UnlockedTerritories.Add(Territory.WEST);
        progress.AmatuerStreetRacesWon = 3;
        progress.ProStreetRacesWon = 2;
        progress.ProModRacesWon = 4;
        progress.OutlawRacesWon = 1;
        progress.TopFuelRacesLost = 5;
        progress.OutlawRank = 42;
        progress.Save();

        // After Instance is cleared, the next read gives another object, as NotSame checks, so the
        // values below have come through Save and the load.
        PlayerProgress.Instance = null;
        PlayerProgress loaded = PlayerProgress.Instance;
        Assert.NotSame(progress, loaded);
        Assert.Equal(new List<PlayerLicense> { PlayerLicense.AMATUER_STREET, PlayerLicense.PRO_MOD }, loaded.Licenses);
        Assert.True(loaded.HasLicense(PlayerLicense.PRO_MOD));
        Assert.False(loaded.HasLicense(PlayerLicense.PRO_TOP_FUEL));
        Assert.Equal(new List<Territory> { Territory.SOUTH, Territory.WEST }, loaded.UnlockedTerritories);
        Assert.Equal(42, loaded.OutlawRank);
        // Street is expected to count both amateur and pro street wins, 3 + 2, while a class with
        // no counter, None, gives 0.
        Assert.Equal(5, loaded.RacesWon(VehicleClass.Street));
        Assert.Equal(4, loaded.RacesWon(VehicleClass.ProMod));
        Assert.Equal(0, loaded.RacesWon(VehicleClass.None));
        // 10 is 3 + 2 + 4 + 1 over the four counters set above, and the five top-fuel losses are
        // the only losses.
        Assert.Equal(10, loaded.TotalRacesWon);
        Assert.Equal(5, loaded.TotalRacesLost);
    }
}
