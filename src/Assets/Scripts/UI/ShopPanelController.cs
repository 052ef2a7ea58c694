/*
 * Passes HideBuyBtnAll on to every item group in the shop panel, so all open buy buttons close
 * together.
 */
using UnityEngine;

public class ShopPanelController : MonoBehaviour
{
    public ShopItemGroup[] itemGroupes = new ShopItemGroup[0];

    void Start()
    {
    }

    void Update()
    {
    }

    public void HideBuyBtnAll()
    {
        foreach (var item in itemGroupes)
        {
            item.HideBuyBtnAll();
        }
    }
}
