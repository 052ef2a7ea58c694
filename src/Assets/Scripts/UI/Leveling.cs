/*
 * Base component holding a shop item's type and level.
 */
using UnityEngine;

public class Leveling : MonoBehaviour
{
    public ShopItem.Type type;
    public ShopItem.Level level;
}
