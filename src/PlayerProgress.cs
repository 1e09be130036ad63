/*
 * Keeps the player's race counts, championship points, timestamps, licenses and unlocked
 * territories. It persists them as one JSON string in DataStore under the key "PlayerProgress".
 * The constructor loads that string, fills the properties with JsonConvert.PopulateObject, and
 * rebuilds the two enum lists from pipe-separated number strings. Save does the reverse: it
 * rewrites those strings from the lists and then serializes. Because the lists are excluded from
 * JSON, the string properties are their only persisted form. Instance gives one shared object and
 * builds it on first use.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Newtonsoft.Json;

public class PlayerProgress {
    [JsonIgnore]
    private static PlayerProgress _instance;

    public PlayerProgress() {
        // With nothing stored the default is the empty string. Loading is then skipped, all
        // counters stay at zero and both lists stay empty.
        string sessionDataString = DataStore.GetString("PlayerProgress", string.Empty);
        // _instance is assigned before loading, so the population and parsing below, which go
        // through _instance, act on this object.
        _instance = this;

        Licenses = new List<PlayerLicense>();
        UnlockedTerritories = new List<Territory>();

        if (sessionDataString != string.Empty) {
            JsonConvert.PopulateObject(sessionDataString, _instance);
            Licenses.Clear();
            UnlockedTerritories.Clear();

            // Save writes strings with a leading pipe, such as "|2|5". RemoveEmptyEntries drops
            // the empty first piece, leaving "2" and "5", which are parsed and cast back to the
            // enum. int.Parse throws on any piece that is not an integer.
            string[] licenses = _instance.LicensesString.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            string[] territories = _instance.TerritoriesString.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);

            foreach (var license in licenses) {
                if (license != null && license != string.Empty) {
                    Licenses.Add((PlayerLicense)(int.Parse(license)));
                }
            }

            foreach (var territory in territories) {
                if (territory != null && territory != string.Empty) {
                    UnlockedTerritories.Add((Territory)(int.Parse(territory)));
                }
            }

        }
    }

    public int AmatuerStreetRacesWon { get; set; }

    public int AmatuerStreetRacesLost { get; set; }

    public int SemiProStreetRacesWon { get; set; }

    public int SemiProStreetRacesLost { get; set; }

    public int ProStreetRacesWon { get; set; }

    public int ProStreetRacesLost { get; set; }

    public int ProModRacesWon { get; set; }

    public int ProModRacesLost { get; set; }

    public int FunnyCarRacesWon { get; set; }

    public int FunnyCarRacesLost { get; set; }

    public int TopFuelRacesWon { get; set; }

    public int TopFuelRacesLost { get; set; }

    public int MultiplayerRacesWon { get; set; }

    public int MultiplayerRacesLost { get; set; }

    public int OutlawRacesWon { get; set; }

    public int OutlawRacesLost { get; set; }

    public int StreetChampionPointsEarned { get; set; }

    public int ProModChampionPointsEarned { get; set; }

    public int FunnyCarChampionPointsEarned { get; set; }

    public int TopFuelChampionPointsEarned { get; set; }

    public int OutlawRank { get; set; }

    public long LastStreetRace { get; set; }

    public long LasProModRace { get; set; }

    public long LastFunnyCarRace { get; set; }

    public long LastTopFuelRace { get; set; }

    public long LastMultiplayerRace { get; set; }

    public long LastOutlawRace { get; set; }

    public long StreetSeason { get; set; }

    public long ProModSeason { get; set; }

    public long FunnyCarSeason { get; set; }

    public long TopFuelSeason { get; set; }

    public long LastAmteurStreetChampionshipWon { get; set; }

    public long LastSemiProStreetChampionshipWon { get; set; }

    public long LastProStreetChampionshipWon { get; set; }

    public long LastProModChampionshipWon { get; set; }

    public long LastTopFuelChampionshipWon { get; set; }

    public long LastFunnyCarChampionshipWon { get; set; }

    public long LastAmteurStreetChampionship { get; set; }

    public long LastSemiProStreetChampionship { get; set; }

    public long LastProStreetChampionship { get; set; }

    public long LastProModChampionship { get; set; }

    public long LastTopFuelChampionship { get; set; }

    public long LastFunnyCarChampionship { get; set; }

    public long NextAmteurStreetChampionship { get; set; }

    public long NextSemiProStreetChampionship { get; set; }

    public long NextProStreetChampionship { get; set; }

    public long NextProModChampionship { get; set; }

    public long NextTopFuelChampionship { get; set; }

    public long NextFunnyCarChampionship { get; set; }

    public string LicensesString { get; set; }

    public string TerritoriesString { get; set; }

    [JsonIgnore]
    public List<PlayerLicense> Licenses { get; set; }

    [JsonIgnore]
    public List<Territory> UnlockedTerritories { get; set; }

    [JsonIgnore]
    public static PlayerProgress Instance {
        // Creates and loads an instance on first access. The Licenses check covers an instance
        // assigned through the setter whose list is null.
        get {
            if (_instance == null) {
                _instance = new PlayerProgress();
            }
            if (_instance.Licenses == null) {
                _instance.Licenses = new List<PlayerLicense>();
            }
            return _instance;
        }
        set { _instance = value; }
    }

    /// <summary>
    /// Sums the won counters of all eight race kinds; TotalRacesLost sums the matching lost
    /// counters.
    /// </summary>
    [JsonIgnore]
    public int TotalRacesWon {
        get {
            return AmatuerStreetRacesWon + SemiProStreetRacesWon + ProStreetRacesWon + ProModRacesWon + FunnyCarRacesWon + TopFuelRacesWon
                + MultiplayerRacesWon + OutlawRacesWon;
        }
    }

    [JsonIgnore]
    public int TotalRacesLost {
        get {
            return OutlawRacesLost + MultiplayerRacesLost + TopFuelRacesLost + FunnyCarRacesLost + ProModRacesLost + ProStreetRacesLost +
                SemiProStreetRacesLost + AmatuerStreetRacesLost;
        }
    }

    public bool HasLicense(PlayerLicense license) {
        return Licenses.Contains(license);
    }

    public int RacesWon(VehicleClass vehicleClass) {
        switch (vehicleClass) {
            // Street adds up the amateur, semi-pro and pro street counts. Multiplayer and outlaw
            // wins are never included, and any class not listed returns 0.
            case (VehicleClass.Street):
                return AmatuerStreetRacesWon + SemiProStreetRacesWon + ProStreetRacesWon;
            case (VehicleClass.ProMod):
                return ProModRacesWon;
            case (VehicleClass.FunnyCar):
                return FunnyCarRacesWon;
            case (VehicleClass.TopFuel):
                return TopFuelRacesWon;
            default:
                return 0;
        }
    }

    public void Save() {
        // Each entry is appended after a pipe, so territories with values 2 and 5 give "|2|5", and
        // an empty list gives the empty string.
        string territories = string.Empty;
        foreach (Territory specificTerritory in UnlockedTerritories) {
            territories = territories + "|" + ((int)specificTerritory).ToString();
        }
        TerritoriesString = territories;

        string licenses = string.Empty;
        foreach (PlayerLicense specificLicense in Licenses) {
            licenses = licenses + "|" + ((int)specificLicense).ToString();
        }
        LicensesString = licenses;

        // Both strings must be rebuilt before serializing, because JSON ignores the lists
        // themselves.
        DataStore.SetString("PlayerProgress", JsonConvert.SerializeObject(this));
    }
}
