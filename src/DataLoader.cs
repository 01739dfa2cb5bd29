/*
 * Loads a tab-separated text resource into AssetData rows keyed by the integer in each row's first
 * cell. LoadData clears earlier entries and parses every line after the header. Each new TValue
 * fills itself from a RowData, and rows it marks disabled are dropped. LoadData then calls the
 * OnLoadedData hook so subclasses can build their own views. Lookups log an error and return a
 * fresh default TValue when an id or index is missing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DataLoader<TValue> where TValue : AssetData, new()
{
	MyDictionary<int, AssetData> m_dictionary = new MyDictionary<int, AssetData>();
	string m_dataPath = string.Empty;

	protected virtual void OnLoadedData()
	{
	}

	public void LoadData( string dataPath )
	{
		m_dictionary.Clear();
		m_dataPath = dataPath;

		TextAsset tLoadText = (TextAsset)Resources.Load( dataPath, typeof( TextAsset ) );
		SplitString( tLoadText.text );

		OnLoadedData();
	}

	void SplitString( string text )
	{
		// localize string contains '\r', while '\r' is the blank line who represent Windows
		// so we use "\r\n" as split character for string from localize,
		// or we use "\n" for string from static asset file
		string[] separatingStrings = { "\r\n" };
		// Lines are split on CRLF only, and row 0 is treated as a header and skipped.
		string[] SAllCell = text.Split( separatingStrings, StringSplitOptions.None );
		char[] spit = { '\t' };
		for( int row = 1; row < SAllCell.Length; row++ )
		{
			// The first empty line ends parsing, so rows after a blank line are never read.
			if( SAllCell[row] == string.Empty )
				break;

			TValue classInstance = new TValue();

			AssetData data = classInstance;
			if( data == null )
			{
				Debug.LogError( string.Format( "class not implement AssetData. class:{0}", classInstance.ToString() ) );
				return;
			}

			string[] SCellRow = SAllCell[row].Split( spit, StringSplitOptions.None );
			if( SCellRow.Length == 0 )
			{
				Debug.LogError( string.Format( "DataLoader use tap to split data fail. line:{0}, dataPath:{1}", row, m_dataPath ) );
				continue;
			}

			// remove " from string
			for( int index = 0; index < SCellRow.Length; index++ )
			{
				string cell = SCellRow[index];

				if( cell.Length == 0 )
					continue;

				// Strips one leading and one trailing quote, then collapses doubled quotes, so
				// "a""b" becomes a"b.
				int removePass = 0;
				removePass = cell.IndexOf( "\"" );
				if( removePass == 0 )
				{
					cell = cell.Remove( removePass, 1 );
				}

				removePass = cell.IndexOf( "\"", cell.Length - 1 );
				if( removePass == cell.Length - 1 )
				{
					cell = cell.Remove( removePass, 1 );
				}

				cell = cell.Replace( "\"\"", "\"" );
				SCellRow[index] = cell;
			}

			int id = 0;
			// Rows whose first cell isn't an integer are logged and skipped.
			bool successParse = int.TryParse( SCellRow[0], out id );
			if( !successParse )
			{
				Debug.LogError( string.Format( "DataLoader System.Int32.TryParse fail. line:{0}, dataPath:{1}", row, m_dataPath ) );
				continue;
			}

			data.OnCreateData( new RowData( SCellRow ) );

			if( data.IsDisable() )
				continue;

			// Dictionary.Add throws on a repeated id, so each id must appear only once in the
			// file.
			m_dictionary.Add( id, data );
		}
	}

	public TValue GetData( int id )
	{
		AssetData data;
		if( !m_dictionary.TryGetValue( id, out data ) )
		{
			Debug.LogError( string.Format( "DataLoader Getdata can't find target id. id:{0}, m_dataPath:{1}", id, m_dataPath ) );
			return new TValue();
		}

		return data as TValue;
	}

	public List<TValue> GetDataList()
	{
		List<TValue> dataList = new List<TValue>();
		foreach( KeyValuePair<int, AssetData> node in m_dictionary )
		{
			dataList.Add( node.Value as TValue );
		}

		return dataList;
	}

	/// <summary>
	/// Get data by index for fill or initial UI in src view.
	/// </summary>
	public TValue GetDataByIndex( int index )
	{
		TValue data = new TValue();
		if( index < 0 || index > m_dictionary.Count )
		{
			Debug.LogError( string.Format( "DataLoader GetDataByIndex can't find target index. index:{0}, m_dataPath:{1}", index, m_dataPath ) );
			return data;
		}

		int currentIndex = 0;
		// Counts in the dictionary's enumeration order, so index 0 is the first entry enumerated.
		foreach( KeyValuePair<int, AssetData> node in m_dictionary )
		{
			if( currentIndex == index )
			{
				data = node.Value as TValue;
				return data;
			}
			currentIndex++;
		}

		return data;
	}

	/// <summary>
	/// Get data count for fill or initial UI in src view.
	/// </summary>
	public int GetCount()
	{
		return m_dictionary.Count;
	}
}
