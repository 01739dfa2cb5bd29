/*
 * Sets its label to the earned experience; for example, 25 becomes "+25 EXP".
 */
using UnityEngine;

public class PlayerExpEarned : MonoBehaviour
{
    public UILabel myUILabel;

    public void Load(int exp)
    {
        myUILabel.text = "+" + exp.ToString() + " EXP";
    }
}
