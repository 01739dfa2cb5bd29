/*
 * Shows a random loss tip with a text id from 131 to 147. Each click plays a sound and a bounce,
 * then switches to a different random tip.
 */
using UnityEngine;

public class Lite_LoseTips : MonoBehaviour
{
    public LabelAdjuster myLabelAdjuster;
    public TweenScale myTweenScale;
    // Use this for initialization
    void Start()
    {
        myLabelAdjuster.stringID = Random.Range(131, 148);
        myLabelAdjuster.ResetParamsString();
    }

    public void OnClick()
    {
        SoundHandler.PlaySystemSound("1006_UIChange");
        myTweenScale.ResetToBeginning();
        myTweenScale.PlayForward();

        int ranId = Random.Range(131, 148);

        // Rerolls until the id differs from the current one, so a click never shows the same tip
        // twice in a row.
        while (myLabelAdjuster.stringID == ranId)
        {
            ranId = Random.Range(131, 148);
        }

        myLabelAdjuster.stringID = ranId;

        myLabelAdjuster.ResetParamsString();
    }
}
