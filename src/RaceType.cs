/// <summary>
/// Race formats, from single and sponsorship races up to elimination and licensing rounds.
/// </summary>
public enum RaceType
{
    SINGLE,
    SPONSORSHIP,
    HIREDGUN,
    CHAMPIONSHIP,
    TESTNTUNE,
    MULTIPLAYER,
    QUICK,
    OUTLAW,
    PRACTICE,
    QUALIFYING,
    ELIMINATION,
    LICENSING
}
