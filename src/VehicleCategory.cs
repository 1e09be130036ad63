/*
 * Vehicle groups used for categorizing cars; ModernStreet is zero and so the default.
 */
using UnityEngine;

public enum VehicleCategory
{
    ModernStreet,
    RetroStreet,
    ProMod,
    FunnyCar,
    TopFuel
}
