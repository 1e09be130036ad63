/*
 * Membership tiers; the default value is None, which is zero.
 */
using UnityEngine;

public enum MemberLevel
{
    None,
    Silver,
    Gold
}
