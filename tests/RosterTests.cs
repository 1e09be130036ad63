/*
 * Checks the rival roster in Names and the Name type: lookups by rank and full name, random picks,
 * the spread over territories, a catalogue car per class, and how Name's numeric codes become a
 * territory and a colour. All collects distinct random names, and the territory test uses that
 * list to cover the roster.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class RosterTests
{
    static readonly VehicleClass[] Classes = { VehicleClass.Street, VehicleClass.ProMod, VehicleClass.FunnyCar, VehicleClass.TopFuel };

    /// <summary>
    /// The loop ends only once RandomName has produced 400 distinct names. The territory counts
    /// below add up to 400, so the list is the whole roster.
    /// </summary>
    static List<Name> All()
    {
        List<Name> all = new List<Name>();
        while (all.Count < 400)
        {
            Name name = Names.RandomName();
            if (!all.Contains(name)) all.Add(name);
        }
        return all;
    }

    [Fact]
    public void LookupsFindRivalsByOutlawRankAndFullName()
    {
        Assert.Equal("Garrin Bonjour", Names.GetByOutlawRank(1).Full);
        // A rank below 1 returns the same object as rank 1.
        Assert.Same(Names.GetByOutlawRank(1), Names.GetByOutlawRank(-5));
        Assert.Equal("Angel Hale", Names.GetByOutlawRank(250).Full);
        Assert.Equal(3, Names.Get("Willie Nelson").Rank);
        // Lookup by full name is case-sensitive.
        Assert.Null(Names.Get("willie nelson"));
    }

    [Fact]
    public void RandomPicksSkipTheNamesInUse()
    {
        List<Name> used = new List<Name>();
        for (int i = 0; i < 300; i++)
        {
            // With the growing used list passed in, every one of the 300 picks must be non-null
            // and not yet used.
            Name name = Names.RandomName(used);
            Assert.NotNull(name);
            Assert.DoesNotContain(name, used);
            used.Add(name);
        }
    }

    [Fact]
    public void TheRosterIsSpreadOverTheFourTerritoriesAndEachRivalHasACatalogueCarPerClass()
    {
        List<Name> all = All();
        // 160 + 80 + 80 + 80 = 400: the home territory holds twice as many rivals as each of the
        // other three.
        Assert.Equal(160, all.FindAll(n => n.Territory == GameState.HomeTerritory).Count);
        Assert.Equal(80, all.FindAll(n => n.Territory == GameState.FirstOtherTerritory).Count);
        Assert.Equal(80, all.FindAll(n => n.Territory == GameState.SecondOtherTerritory).Count);
        Assert.Equal(80, all.FindAll(n => n.Territory == GameState.RivalTerritory).Count);

        foreach (Name name in all)
        {
            foreach (VehicleClass vehicleClass in Classes)
            {
                // Each rival's resource name for a class must resolve to a catalogue vehicle of
                // that same class.
                Assert.Equal(vehicleClass, Vehicle.GetByResourceName(name.ResourceName(vehicleClass)).Class);
            }
        }
        Name garrin = Names.GetByOutlawRank(1);
        Assert.Equal("StreetCar09", garrin.ResourceName(VehicleClass.Street));
        Assert.Equal("FunnyCar04", garrin.ResourceName(VehicleClass.FunnyCar));
        Assert.Equal("TopFuel02", garrin.ResourceName(VehicleClass.TopFuel));
    }

    [Fact]
    public void NamesTerritoriesAndColoursReadAsTheirCodesSay()
    {
        // Empty first and last names stand for the player.
        Assert.Equal("You", new Name(string.Empty, string.Empty).Full);
        Name rival = new Name("Ada", "Stone", 401, 3, 1, 0, 0, 0, 0, 2);
        Assert.Equal("Ada Stone", rival.Full);
        Assert.Equal(Territory.EAST, rival.Territory);
        Assert.Equal(new Color(.8f, 0, 0), rival.BaseColor);
        // Code 11 leaves the colour as it was, while 9 changes it to yellow.
        rival.SetColor(11);
        Assert.Equal(new Color(.8f, 0, 0), rival.BaseColor);
        rival.SetColor(9);
        Assert.Equal(Color.yellow, rival.BaseColor);
        // This name differs from the one above in two codes, and no territory is expected for it.
        Assert.Equal(Territory.NONE, new Name("Bo", "Reed", 402, 7, 1, 0, 0, 0, 0, 0).Territory);
    }
}
