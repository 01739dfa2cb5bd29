/// <summary>
/// One building level row: upgrade cost and effect as a fraction.
/// </summary>
public class Data_Building_Define {
    public int _id;
    public string _buildingName;
    public int _upgradeCost;
    public float _buildingEffect;
}
