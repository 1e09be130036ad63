/*
 * Career rank and licence tiers, each ordered from lowest to highest by value.
 */
using UnityEngine;

public enum PlayerLevel
{
    /// <summary>
    /// NONE is zero and therefore the default rank.
    /// </summary>
    NONE,
    BEGINNER,
    AMATEUR_STREET,
    AMATEUR_STREET_CHAMPION,
    SEMI_PRO_STREET_CHAMPION,
    PRO_STREET_CHAMPION,
    PRO_MOD_CHAMPION,
    FUNNY_CAR_CHAMPION,
    TOP_FUEL_CHAMPION
}

/// <summary>
/// License tiers; AMATUER_STREET is 1 and PRO_TOP_FUEL is 6.
/// </summary>
public enum PlayerLicense
{
    NONE,
    AMATUER_STREET,
    SEMI_PRO_STREET,
    PRO_STREET,
    PRO_MOD,
    PRO_FUNNY_CAR,
    PRO_TOP_FUEL
}
