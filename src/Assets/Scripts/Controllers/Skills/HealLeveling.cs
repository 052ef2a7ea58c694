/// <summary>
/// Leveling data with hp, reloadTime and cost fields; it has no behaviour.
/// </summary>
public class HealLeveling : Leveling {
	public float hp;
	public float reloadTime;
	public float cost;
}
