/// <summary>
/// Localized string row: column 0 is the id, and columns 1 to 4 hold up to four texts indexed by
/// LanguageType's integer value. A missing text reads as an empty string.
/// </summary>
public class TextAssetData : AssetData
{
	public int id;

	string[] texts = new string[4];

	public override void OnCreateData( RowData row )
	{
		id = row.GetInt( 0 );

		for( int index = 0; index < texts.Length; index++ )
		{
			AddArrayToText( index, row );
		}
	}

	void AddArrayToText( int index, RowData row )
	{
		if( row.GetLength() > index + 1 && index >= 0 )
		{
			texts[index] = row.GetString( index + 1 );
		}
	}

	public string GetText( LanguageType type )
	{
		string tText = texts[(int)type];

		if( tText == null )
			tText = string.Empty;

		return tText;
	}
}
