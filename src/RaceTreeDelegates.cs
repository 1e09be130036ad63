/*
 * Callback signatures for the start tree's lights and lane events. Every one takes the lane index
 * as its first argument, so one handler can serve both lanes.
 */
using UnityEngine;

/// <summary>
/// fullyStaged tells a partial stage apart from a full stage in the same lane.
/// </summary>
public delegate void StagedHandler(int laneIndex, bool fullyStaged);
public delegate void LightStagedHandler(int laneIndex, bool isLit);
public delegate void LightPreStagedHandler(int laneIndex, bool isLit);
/// <summary>
/// lightIndex picks which amber light in the lane is meant.
/// </summary>
public delegate void YellowLightHandler(int laneIndex, int lightIndex);
public delegate void GreenLightHandler(int laneIndex);
/// <summary>
/// expectedTime gives, as a float, when the green light is expected for that lane.
/// </summary>
public delegate void GreenLightExpectedHandler(int laneIndex, float expectedTime);
public delegate void HardStopHandler(int laneIndex);
public delegate void RedLightHandler(int laneIndex);
public delegate void DQHandler(int laneIndex);
public delegate void DeepStagedHandler(int laneIndex);
public delegate void Launched(int laneIndex);
