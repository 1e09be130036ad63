/*
 * Race and run stage enums plus race-flow callback signatures. Both stage enums are listed in run
 * order, so their numeric values rise as a race progresses.
 */
using UnityEngine;

public enum RaceStage
{
    NONE,
    STAGED,
    PENDING,
    COUNTDOWN,
    FINISHED
}

public delegate void RacesLoadedHandler();

public delegate void ResetHandler();

/// <summary>
/// Runs from BURNOUT (0) up to RACEOVER (9); SIXTY, SIXSIXTY and THOUSAND are the intermediate
/// points between STARTED and FINISHED.
/// </summary>
public enum RunStage
{
    BURNOUT,
    PRESTAGED,
    STAGED,
    TREESTARTED,
    STARTED,
    SIXTY,
    SIXSIXTY,
    THOUSAND,
    FINISHED,
    RACEOVER
}

public delegate void RaceCompleteHandler(Timeslip[] timeslips);

/// <summary>
/// Reports one lane's timeslip together with the run stage it was recorded at.
/// </summary>
public delegate void IntervalTimeHandler(int laneIndex, Timeslip timeslip, RunStage runStage);

public delegate void EveryoneStagedHandler();

public delegate void RunComplete(int laneIndex, Timeslip timeslip);
