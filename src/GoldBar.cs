/*
 * Shows the player's gold against the next building upgrade cost, as a label and a fill fraction.
 * The values are recomputed on start, on enable and whenever Refresh is called.
 */
using UnityEngine;

// 掛在GoldBar上
public class GoldBar : MonoBehaviour
{
    public SlicedPercentageAdjuster mySlicedPercentageAdjuster;
	public UILabel myGoldLabel;
	
	void Start ()
    {
        Refresh();
	}
	
	void Update ()
    {
	}

    void OnEnable()
    {
        Refresh();
    }

    // tmp:因為金幣是先從資料扣掉的，有扣掉的金額差異需用tmp補回
    public void Refresh(int tmp = 0)
    {
        int goldCost = BuildingReader.GetUpgradeCost(DataManager.playerInfo.playerBuildingLv);
        int haveGold = DataManager.playerInfo.playerGold + tmp;

        if (goldCost != 0)
        {
            // The fill value is the missing share of the cost: 300 of 1000 gold gives 0.7. It is
            // not clamped, so 1500 of 1000 gives -0.5.
            mySlicedPercentageAdjuster.LoadData(1f - (float)haveGold / (float)goldCost);
            myGoldLabel.text = haveGold.ToString() + "/" + goldCost.ToString();
        }
        else
        {
            mySlicedPercentageAdjuster.LoadData(0f);
            myGoldLabel.text = haveGold.ToString();
        }
    }
}
