/*
 * Currencies a purchase can be paid in; the default is CASH.
 */
using UnityEngine;

public enum PaymentType
{
    CASH,
    GOLD
}
