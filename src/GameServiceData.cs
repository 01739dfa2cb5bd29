public class GameServiceData : AssetData
{
	public int id;
	public string globalId;
	public string androidBackStageId;
	public string iOSTypeBackStageId;

	/// <summary>
	/// Columns: 0 id, 1 shared id, 2 Android id, 3 iOS id.
	/// </summary>
	public override void OnCreateData( RowData sArray )
	{
		id = sArray.GetInt( 0 );
		globalId = sArray.GetString( 1 );
		androidBackStageId = sArray.GetString( 2 );
		iOSTypeBackStageId = sArray.GetString( 3 );
	}
}
