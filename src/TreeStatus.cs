/// <summary>
/// States of the start tree, listed in the order the lights come on; NONE is zero and GREEN is
/// eight.
/// </summary>
public enum TreeStatus
{
    NONE,
    PENDING,
    PRESTAGED,
    STAGED,
    TRIGGERED,
    ONE_AMBER,
    TWO_AMBER,
    THREE_AMBER,
    GREEN
}
