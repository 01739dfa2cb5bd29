/// <summary>
/// One game-service entry: numeric id, shared global id and per-platform ids from columns 0 to 3.
/// </summary>
public class GameServiceData : AssetData
{
	public int id;
	public string globalId;
	public string androidBackStageId;
	public string iOSTypeBackStageId;

	public override void OnCreateData( RowData row )
	{
		id = row.GetInt( 0 );
		globalId = row.GetString( 1 );
		androidBackStageId = row.GetString( 2 );
		iOSTypeBackStageId = row.GetString( 3 );
	}
}
