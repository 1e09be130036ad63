/// <summary>
/// Holds one qualifying result: the name, time and speed, whether it was the player's, and a
/// red-light flag.
/// </summary>
public class QualifyingTime
{
	public QualifyingTime (Name name, float time, float speed, bool isPlayer = false, bool redLight = false)
	{
		this.Name = name;
		Time = time;
		Speed = speed;
		IsPlayer = isPlayer;
		RedLight = redLight;
	}

	public Name Name { get; set; }
	public float Time { get; set; }
	public float Speed { get; set; }
	public bool IsPlayer { get; set; }
	public bool RedLight { get; set; }
}
