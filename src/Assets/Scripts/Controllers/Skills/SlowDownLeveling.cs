/// <summary>
/// Leveling data with time, speedRate, reloadTime and cost fields; it has no behaviour.
/// </summary>
public class SlowDownLeveling : Leveling {
	public float time;
	public float speedRate;
	public float reloadTime;
	public float cost;
}
