/*
 * Kinds of multiplayer race: heads-up, grudge, bracket and three index classes.
 */
using UnityEngine;

public enum MultiplayerRaceType
{
    HEADS_UP,
    GRUDGE,
    BRACKET,
    INDEX1050,
    INDEX890,
    INDEX590
}
