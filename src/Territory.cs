/// <summary>
/// Map regions; NONE is zero and therefore the default for an unset value.
/// </summary>
public enum Territory
{
    NONE,
    NORTH,
    SOUTH,
    EAST,
    WEST
}
