/// <summary>
/// Tutorial page row with id, title and description string ids, first picture name and picture
/// prefix from columns 0 to 4.
/// </summary>
public class TutorialDetailData : AssetData
{
	public int id;
	public int titleId;
	public int descriptionId;
	public string firstPicName;
	public string picPrefixName;

	public override void OnCreateData( RowData row )
	{
		id = row.GetInt( 0 );
		titleId = row.GetInt( 1 );
		descriptionId = row.GetInt( 2 );
		firstPicName = row.GetString( 3 );
		picPrefixName = row.GetString( 4 );
	}
}
