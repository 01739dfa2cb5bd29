/*
 * Shows an object damage popup. LoadData writes the integer damage into the special or the normal
 * label and activates just that one. Close destroys the popup.
 */
using UnityEngine;

public class Hero_ObjectDamage : MonoBehaviour
{
    public UILabel myNormal;
    public UILabel mySpecial;

	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    public void LoadData(int dmg, bool isSpecial = false)
    {
        if (isSpecial)
        {
            mySpecial.gameObject.SetActive(true);
            mySpecial.text = dmg.ToString();
        }
        else
        {
            myNormal.gameObject.SetActive(true);
            myNormal.text = dmg.ToString();
        }
    }

    public void Close()
    {
        Destroy(gameObject);
    }
}
