/// <summary>
/// Six ad network choices, numbered from zero in declared order, Admob first.
/// </summary>
public enum AdProvider { Admob, Amazon, HeyZap, Chartboost, Unity, AppLovin }
