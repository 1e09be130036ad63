/*
 * Delegate signatures for friend, private-race, chat, reputation and quick-race notifications.
 * Most of them receive the whole CommunicationPacket, so each handler pulls its own fields from
 * the packet.
 */
using UnityEngine;

public delegate void FriendAddedHandler(CommunicationPacket packet);
public delegate void NotAFriendHandler(CommunicationPacket packet);
/// <summary>
/// Unlike its neighbours, this one gets the player id, status code and online flag already
/// unpacked, with no packet.
/// </summary>
public delegate void FriendStatusHandler(string playerId, int status, bool isOnline);
public delegate void GoodRaceHandler(CommunicationPacket packet);
public delegate void IncorrectComboHandler(CommunicationPacket packet);

public delegate void PrivateRaceRequestHandler(CommunicationPacket packet);
/// <summary>
/// Carries the packet plus a separate pin string alongside it.
/// </summary>
public delegate void PrivateRaceReadyHandler(CommunicationPacket packet, string pin);

public delegate void PrivateRaceAcceptedHandler(CommunicationPacket packet);
public delegate void PrivateRaceDeniedHandler(CommunicationPacket packet);
public delegate void PrivateRaceCancelledHandler(CommunicationPacket packet);

public delegate void PrivateChatReceivedHandler(CommunicationPacket packet);

public delegate void RepPointAddedHandler(CommunicationPacket packet);

public delegate void RepPointRemovedHandler(CommunicationPacket packet);

/// <summary>
/// Delivers the loaded races as an array, not as a packet.
/// </summary>
public delegate void QuickRacesLoadedHandler(Race[] races);
