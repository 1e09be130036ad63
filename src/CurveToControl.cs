/*
 * Names the four quantities that a curve setting can be bound to.
 */
using UnityEngine;

public enum CurveToControl
{
	Boost,
	Nitrous,
	Timing,
	Fuel
}
