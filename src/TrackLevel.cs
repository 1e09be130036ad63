/// <summary>
/// Track tiers numbered 1 to 4, so default(TrackLevel) is 0 and matches no named tier.
/// </summary>
public enum TrackLevel
{
    STREET = 1,
    COUNTY = 2,
    STATE = 3,
    PRO = 4
}
