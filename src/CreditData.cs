/// <summary>
/// Credit row with id, prefix, name and style taken from columns 0 to 3; GetFullName joins prefix
/// and name with no separator.
/// </summary>
public class CreditData : AssetData
{
	public int id;
	public string prefixName;
	public string name;
	public CreditStyleType type;

	public override void OnCreateData(RowData row)
	{
		id = row.GetInt( 0 );
		prefixName = row.GetString( 1 );
		name = row.GetString( 2 );
		type = (CreditStyleType)(row.GetInt( 3 ));
	}

	public string GetFullName(){ return string.Format( "{0}{1}", prefixName, name ); }
}
