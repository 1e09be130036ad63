/*
 * Vehicle racing classes; None is zero, and Street covers every street car.
 */
using UnityEngine;

public enum VehicleClass
{
    None,
    Street,
    ProMod,
    FunnyCar,
    TopFuel
}
