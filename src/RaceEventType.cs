/// <summary>
/// Kinds of race event a player can enter, from license tests to hired-gun races.
/// </summary>
public enum RaceEventType
{
	LICENSE_TEST,
	OUTLAW_CHALLENGE,
	SINGLE_RACE,
	SMALL_EVENT,
	CLASS_EVENT,
	CHAMPIONSHIP_EVENT,
	TUTORIAL,
	MULTIPLAYER,
	SPONSORSHIP,
	HIRED_GUN
}
