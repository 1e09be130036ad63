using UnityEngine;

/// <summary>
/// Sits on a wheel holder and points at the wheel model that the holder carries.
/// </summary>
public class Wheel : MonoBehaviour {
    public GameObject model;
}
