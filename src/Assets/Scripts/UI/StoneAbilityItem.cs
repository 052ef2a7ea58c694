/*
 * Shows which stone is attached to one ability and the bonus percentage that results. On Start it
 * loads the saved stone for its ability type. SetStone sets the property, saves it and shows only
 * the matching icon. Each frame the bonus is worked out again from the stone's fixed bonus plus
 * the generator's current value. A click opens the stone selector for this ability.
 */
using System;
using UnityEngine;

public class StoneAbilityItem : MonoBehaviour
{
    public StoneItem.Type stoneType { get; private set; }

    public StoneSelector stoneSelector;
    public ShopItem.Type type;

    public UISprite blueStone;
    public UISprite redStone;
    public UISprite blackStone;

    public Generator generator;

    public UILabel firstParam;
    public UILabel secondParam;

    void Start()
    {
        if (stoneSelector == null || blueStone == null || redStone == null || blackStone == null
            || generator == null || firstParam == null || secondParam == null)
        {
            throw new Exception("AbilityItem: not all initialize!");
        }

        StoneItem.Type stoneType = PlayerData.GetAbilityStone(type);
        SetStone(stoneType);
    }

    void Update()
    {
        SetBonus(generator.currentRaw);
    }

    void OnClick()
    {
        // The current stone is passed so the selector can count it as still available to this
        // ability.
        stoneSelector.Show(type, stoneType);
    }

    public void SetStone(StoneItem.Type stoneType)
    {
        this.stoneType = stoneType;
        PlayerData.SetAbilityStone(type, stoneType);
        ShowStoneIcon();
    }

    private void SetBonus(float generatorEnergy)
    {
        // E.g. a Red stone (50) and a generator value of 12.7 show 62%, because the sum is cut to
        // an int rather than rounded.
        float bonus = StoneItem.StoneBonus(stoneType);
        bonus += generatorEnergy;
        firstParam.text = ((int)bonus).ToString() + "%";
        secondParam.text = ((int)bonus).ToString() + "%";
    }

    private void ShowStoneIcon()
    {
        blueStone.gameObject.SetActive(false);
        redStone.gameObject.SetActive(false);
        blackStone.gameObject.SetActive(false);
        // None matches no case, so all three icons stay hidden.
        switch (stoneType)
        {
            case StoneItem.Type.Blue:
                blueStone.gameObject.SetActive(true);
                break;
            case StoneItem.Type.Red:
                redStone.gameObject.SetActive(true);
                break;
            case StoneItem.Type.Black:
                blackStone.gameObject.SetActive(true);
                break;
        }
    }
}
