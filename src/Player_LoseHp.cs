/*
 * Moves this popup to the hit hero ball's world position and shows the damage with a minus sign;
 * for example, 40 shows as "-40".
 */
using UnityEngine;

public class Player_LoseHp : MonoBehaviour
{
    public UILabel myUILabel;
    public void LoadData(int Damage, GameObject myHero_Ball)
    {
        transform.position = myHero_Ball.transform.position;
        myUILabel.text = "-" + Damage.ToString();
    }
}
