/// <summary>
/// Kinds of power adder fitted to an engine; None is zero, so an unset value means no adder.
/// </summary>
public enum PowerAdderType
{
	None,
	TwinTurbo,
	Turbo,
	Blower,
	Nitrous,
	Centrifugal
}
