using UnityEngine;

/// <summary>
/// A car's look: hood, spoiler, wheels, wrap, paint and the accessories it carries.
/// </summary>
public class Style {
    public string Hood;
    public string Spoiler;
    public string Wheels;
    public string newWheels;
    public string wrapData;
    public Color Color;
    public Color frontWheelColor;
    public Color rearWheelColor;
    public Color beadLockColor;
    public bool isMatte;
    public bool isExtraGloss;
    public bool HasZoomies;
    public bool HasSideExit;
    public bool HasParachutes;
    public bool HasSupercharger;
    public bool HasWheelieBar;
    public bool HasSingleWheelieBar;
    public bool hasBeadLocks;
    public bool hasSlicks;
    public bool hasColoredFronts;
    public bool hasColoredRears;
}
