/// <summary>
/// Outcome of a purchase attempt; COMPLETE is zero, so an unset status reads as complete.
/// </summary>
public enum PurchaseStatus
{
    COMPLETE,
    INSUFFICIENT_FUNDS,
    ERROR
}
