using UnityEngine;

public class StageHorizontalGrid : ContainerFillChild
{
    public int rowIndex { get; private set; }

    public StageHorizontalGrid()
    {
    }	

	// Use this for initialization
	void Start () 
    {
	}
	
	// Update is called once per frame
	void Update () 
    {
	}

    /// <summary>
    /// Keeps the row position given by the container fill, exposed through rowIndex.
    /// </summary>
    public override void Initialize(int index, ContainerFill gridFill)
    {
        rowIndex = index;
    }
}
