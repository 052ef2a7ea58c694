/*
 * Stores a shop item type and level, and destroys its own object lifeTime seconds after Start.
 */
using UnityEngine;

public class FlameEffect : MonoBehaviour 
{
	public ShopItem.Type type;
	public ShopItem.Level level;
	public float lifeTime = 1.0f;

	void Start () 
	{
		Destroy (this.gameObject, lifeTime);
	}
	
	void Update () 
	{
	
	}
}
