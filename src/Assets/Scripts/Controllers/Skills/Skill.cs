/*
 * Base for usable abilities that have a cost and a cooldown. Use starts the cooldown, runs the
 * subclass OnUse (whose base deducts cost from PlayerData.money) and plays the clip. Update runs
 * OnUpdate every frame and calls Reload once reloadCurrentTime reaches reloadTime. Use itself does
 * not consult CanUse.
 */
using UnityEngine;

public class Skill : MonoBehaviour {
	public AudioClip clip;
	public float volume = 1;
	public float pitch = 1;

	public float reloadTime { get; protected set; }
	public float cost { get; protected set; }
	public float reloadCurrentTime { get; private set; }
	public bool inReload { get; private set; }

	#region Unity events

	private void Start () {
		
	}

	private void Update () {
		OnUpdate();
		if(inReload) {
			reloadCurrentTime += Time.deltaTime;
			if(reloadCurrentTime >= reloadTime) {
				Reload();
			}
		}
	}

	#endregion

	public virtual void SetLevel(ShopItem.Type type, ShopItem.Level level, StoneItem.Type stoneType, float generatorEnergy) {
	}

	public virtual bool CanUse() {
		return inReload == false && cost <= PlayerData.money;
	}

	public void Use() {
		inReload = true;
		OnUse ();
		if(clip != null) {
			NGUITools.PlaySound(clip, volume, pitch);
		}
	}

	public void Reload() {
		reloadCurrentTime = 0;
		inReload = false;
	}

	protected virtual void OnUse() {
		PlayerData.money -= cost;
	}

	protected virtual void OnUpdate() {
		
	}
}
