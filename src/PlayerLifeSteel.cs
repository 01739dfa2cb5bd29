/*
 * Sets its label to the life-steal amount; for example, 12 becomes "HP+ 12".
 */
using UnityEngine;

public class PlayerLifeSteel : MonoBehaviour
{
    public UILabel myUILabel;

    public void Load(int lifeSteel)
    {
        myUILabel.text = "HP+ " + lifeSteel.ToString();
    }
}
