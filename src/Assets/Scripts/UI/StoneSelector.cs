/*
 * Popup that lets the player pick a stone for one ability. Show remembers the ability type and
 * opens the panel. For each of the blue, red and black stones it shows how many are free and
 * enables that stone's button only when the number is above zero. The stone the ability already
 * holds is added back to its count, so it stays selectable. SelectStone closes the panel and
 * passes the remembered ability and the chosen stone to StonesController, so Show must run before
 * SelectStone.
 */
using UnityEngine;
using System;

public class StoneSelector : MonoBehaviour
{
    public StonesController stoneController;

    public UIPanel panel;

    public UILabel blueCount;
    public UIButton blueBtn;
    public GameObject blueMask;
    public UILabel redCount;
    public UIButton redBtn;
    public GameObject redMask;
    public UILabel blackCount;
    public UIButton blackBtn;
    public GameObject blackMask;

    /// <summary>
    /// Ability from the latest Show; SelectStone attaches the stone to it.
    /// </summary>
    private ShopItem.Type currentType;

    void Start()
    {
        if (stoneController == null || panel == null
            || blueCount == null || blueBtn == null || blueMask == null
            || redCount == null || redBtn == null || redMask == null
            || blackCount == null || blackBtn == null || blackMask == null)
        {
            throw new Exception("StoneSelector: not all initialize!");
        }
    }

    void Update()
    {
    }

    public void Show(ShopItem.Type type, StoneItem.Type stoneType)
    {
        currentType = type;

        panel.gameObject.SetActive(true);

        // Free count is owned stones minus stones attached to abilities; e.g. 3 blue owned, 2
        // attached, and this ability already holding blue gives 1 + 1 = 2.
        int blueStoneCount = stoneController.GetAvailableCount(StoneItem.Type.Blue);
        // Clamped so the label and the button check never see a negative number.
        if (blueStoneCount < 0)
        {
            blueStoneCount = 0;
        }
        if (stoneType.Equals(StoneItem.Type.Blue))
        {
            blueStoneCount++;
        }

        blueCount.text = blueStoneCount.ToString();
        // With none available, the button is hidden and the mask takes its place.
        if (blueStoneCount > 0)
        {
            blueBtn.gameObject.SetActive(true);
            blueMask.gameObject.SetActive(false);
        }
        else
        {
            blueBtn.gameObject.SetActive(false);
            blueMask.gameObject.SetActive(true);
        }

        // Red and black follow the same steps as blue.
        int redStoneCount = stoneController.GetAvailableCount(StoneItem.Type.Red);
        if (redStoneCount < 0)
        {
            redStoneCount = 0;
        }
        if (stoneType.Equals(StoneItem.Type.Red))
        {
            redStoneCount++;
        }

        redCount.text = redStoneCount.ToString();
        if (redStoneCount > 0)
        {
            redBtn.gameObject.SetActive(true);
            redMask.gameObject.SetActive(false);
        }
        else
        {
            redBtn.gameObject.SetActive(false);
            redMask.gameObject.SetActive(true);
        }

        int blackStoneCount = stoneController.GetAvailableCount(StoneItem.Type.Black);
        if (blackStoneCount < 0)
        {
            blackStoneCount = 0;
        }
        if (stoneType.Equals(StoneItem.Type.Black))
        {
            blackStoneCount++;
        }

        blackCount.text = blackStoneCount.ToString();
        if (blackStoneCount > 0)
        {
            blackBtn.gameObject.SetActive(true);
            blackMask.gameObject.SetActive(false);
        }
        else
        {
            blackBtn.gameObject.SetActive(false);
            blackMask.gameObject.SetActive(true);
        }
    }

    public void SelectStone(StoneItem.Type stoneType)
    {
        panel.gameObject.SetActive(false);
        stoneController.SetStone(currentType, stoneType);
    }
}
