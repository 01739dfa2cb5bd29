/*
 * Shows the player's gold and a current-out-of-maximum star count on two labels, reloading them on
 * Start, on each enable, and whenever Refresh is called.
 */
using Sylelia;
using Sylelia.Utils;
using UnityEngine;

public class CommonPanel : MonoBehaviour
{
    public UILabel goldLabel;
    public UILabel startLabel;

    public CommonPanel()
    {
    }

    void Start()
    {
        CheckTool.IsParameterHasNull(this);
        LoadData();
    }

    void OnEnable()
    {
        LoadData();
    }

    private void LoadData()
    {
        goldLabel.text = "[b]" + DataManager.playerInfo.playerGold.ToString();

        int current = DataManager.playerInfo.GetTotalStar();
        int max = BattleFieldReader.GetMaxStar();
        // With 12 stars earned and a maximum of 30, the label reads "[b]12 / 30".
        startLabel.text = string.Format("[b]{0} / {1}", current, max);
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Lets other code update the labels after the player data changes while the panel stays
    /// active.
    /// </summary>
    public void Refresh()
    {
        LoadData();
    }
}
