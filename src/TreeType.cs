/// <summary>
/// Start tree modes: full, pro and instant; FULL is the default value.
/// </summary>
public enum TreeType
{
	FULL,
	PRO,
	INSTANT
}
