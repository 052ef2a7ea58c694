/// <summary>
/// Leveling data with reloadTime and cost fields; it has no behaviour.
/// </summary>
public class ReloadLeveling : Leveling {
	public float reloadTime;
	public float cost;
}
