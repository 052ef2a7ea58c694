/// <summary>
/// Leveling data with time, shield, reloadTime and cost fields; it has no behaviour.
/// </summary>
public class ShieldLeveling : Leveling {
	public float time;
	public float shield;
	public float reloadTime;
	public float cost;
}
