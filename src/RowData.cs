/// <summary>
/// Wraps the cells of one split line with bounds-checked typed reads. Out-of-range indexes give an
/// empty string, 0 or false, and unparsable text gives 0 or false through TryParse. The array is
/// held by reference as passed in.
/// </summary>
public class RowData
{
	string[] m_cells;

	public RowData( string[] cells ) { m_cells = cells; }

	public int GetLength() { return m_cells.Length; }

	public string GetString( int index )
	{
		if( !IsCorrectIndex( index ) )
			return string.Empty;

		return m_cells[index];
	}

	public int GetInt( int index )
	{
		if( !IsCorrectIndex( index ) )
			return 0;

		int returnValue;
		int.TryParse( m_cells[index], out returnValue );
		return returnValue;
	}

	public bool GetBool( int index )
	{
		if( !IsCorrectIndex( index ) )
			return false;

		bool returnValue;
		bool.TryParse( m_cells[index], out returnValue );
		return returnValue;
	}

	bool IsCorrectIndex( int index ) { return index < m_cells.Length && index >= 0; }
}
