using UnityEngine;

public class TutorialContent : MonoBehaviour 
{
    public TableFill table;

	// Use this for initialization
	void Start () 
    {
        // Lays out the table rows once when this object starts.
        table.Reposition();
	}
	
	// Update is called once per frame
	void Update () 
    {
	}
}
