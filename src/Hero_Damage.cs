/*
 * Shows a floating hero damage number. LoadData writes the text into either the critical or the
 * normal label and activates only that label. Close destroys the whole popup object.
 */
using UnityEngine;

public class Hero_Damage : MonoBehaviour
{
    public UILabel myNormal;
    public UILabel myCritical;

	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    public void LoadData(string dmg, bool isCritical = false)
    {
        if (isCritical)
        {
            myCritical.gameObject.SetActive(true);
            myCritical.text = dmg;
        }
        else
        {
            myNormal.gameObject.SetActive(true);
            myNormal.text = dmg;
        }
    }

    public void Close()
    {
        Destroy(gameObject);
    }
}
