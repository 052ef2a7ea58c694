/*
 * Sells generator energy for coins or cash and animates the displayed value up to the new total.
 * Add parses the price and energy labels, charges the currency chosen by priceType, raises the
 * target current, saves it and turns the stone effect on. Each frame, Update moves currentRaw
 * toward current and turns the effect off once current is reached. The price and energy labels
 * must hold integer text or int.Parse throws.
 */
using System;
using UnityEngine;

public class Generator : MonoBehaviour
{

    public StoneEffectController stoneEffect;
    public UILabel curentEnergy;
    public UILabel addEnergy;
    public UILabel priceLabel;
    public UISprite coinsSprite;
    public UISprite cashSprite;

    public ShopItem.PriceType priceType;

    private Boolean inAdd;
    /// <summary>
    /// current is the saved target energy, and currentRaw is the value shown while it animates
    /// toward current.
    /// </summary>
    private Single current;

    /// <summary>
    /// Seconds over which one purchase's addEnergy amount is shown rising.
    /// </summary>
    public Single addingTime = 3;
    public Single minEnergy = 100;
    public Single maxEnergy = 150;

    public Single currentRaw { get; private set; }

	// Use this for initialization
	void Start () 
    {
        if (stoneEffect == null || curentEnergy == null || addEnergy == null || priceLabel == null || coinsSprite == null || cashSprite == null) 
        {
            throw new Exception("Generator: not all initialize!");
        }
        current = PlayerData.GetGeneratorEnergy();
        // A saved value below minEnergy is raised to minEnergy but not saved back here.
        if (current < minEnergy)
        {
            current = minEnergy;
        }
        currentRaw = current;
        curentEnergy.text = ((int)currentRaw).ToString();
	}
	
	// Update is called once per frame
	void Update () 
    {
        switch (priceType)
        {
            case ShopItem.PriceType.Coins:
                coinsSprite.gameObject.SetActive(true);
                cashSprite.gameObject.SetActive(false);
                break;
            case ShopItem.PriceType.Cash:
                coinsSprite.gameObject.SetActive(false);
                cashSprite.gameObject.SetActive(true);
                break;
        }
        if (inAdd)
        {
            var energy = int.Parse(addEnergy.text);
            // The rate is addEnergy per addingTime seconds; for example, with addEnergy 30 and
            // addingTime 3 the shown value rises by 10 per second.
            currentRaw += Time.deltaTime*energy / addingTime;
            if (currentRaw >= current)
            {
                currentRaw = current;
                inAdd = false;
                stoneEffect.TurnOFF();
            }
            curentEnergy.text = ((int)currentRaw).ToString();
        }
	}

    public void Add()
    {
        var price = int.Parse(priceLabel.text);
        var energy = (Single)int.Parse(addEnergy.text);
        // The amount is capped at maxEnergy; for example, with current 140, energy 30 and
        // maxEnergy 150, energy becomes 10 and the new total is 150.
        if (energy + current >= maxEnergy)
        {
            energy = maxEnergy - current;
        }
        var isSuccess = false;
        switch (priceType)
        {
            case ShopItem.PriceType.Coins:
                var coins = PlayerData.GetCoins();
                if (coins >= price)
                {
                    PlayerData.SetCoins(coins - price);
                    isSuccess = true;
                }
                break;
            case ShopItem.PriceType.Cash:
                var cash = PlayerData.GetCash();
                if (cash >= price)
                {
                    PlayerData.SetCash(cash - price);
                    isSuccess = true;
                }
                break;
        }
        if (isSuccess)
        {
            // The animation restarts from the displayed whole number, dropping any fraction.
            currentRaw = int.Parse(curentEnergy.text);
            current += energy;
            PlayerData.SetGeneratorEnergy(current);
            // A purchase made during an animation only raises the target, so the effect is turned
            // on once.
            if (!inAdd)
            {
                inAdd = true;
                stoneEffect.TurnON();
            }
        }
    }
}
