/*
 * Categories of vehicle modification, with TUNING last, at value 14.
 */
using UnityEngine;

public enum ModificationType
{
	ENGINE,
	EXHAUST,
	FORCEDINDUCTION,
	DRIVELINE,
	CHASSIS,
	MISC,
	TIRES,
	/// <summary>
	/// NONE is value 7, not zero, so default(ModificationType) is ENGINE.
	/// </summary>
	NONE,
	APPEARANCE,
	BODY_STYLE,
	BODY_ACCESSORIES,
	WHEELS,
	BEAD_LOCKS,
	WHEEL_COLORS,
	
	TUNING
}
