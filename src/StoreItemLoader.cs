using System.Collections.Generic;
using UnityEngine;

public class StoreItemLoader : DataLoader<StoreDetailData>
{
	List<StoreDetailData> m_viewList = new List<StoreDetailData>();

	protected override void OnLoadedData()
	{
		m_viewList.Clear();

		List<StoreDetailData> tTemp = GetDataList();
		for( int index = 0; index < tTemp.Count; index++ )
		{
			bool isApple = false;
#if UNITY_IOS
			isApple = true;
#endif
			bool canShow = true;
			if( isApple )
				canShow = tTemp[index].isShowInIos;
			else
				canShow = tTemp[index].isShowInAndroid;

			if( canShow )
				m_viewList.Add( tTemp[index] );
		}
	}

	public int GetViewCount() { return m_viewList.Count; }

	/// <summary>
	/// Get data by index for fill or initial UI in src view.
	/// </summary>
	public StoreDetailData GetDetailDataByViewIndex( int index )
	{
		if( index < 0 || index >= m_viewList.Count )
		{
			Debug.LogError(
				string.Format( "StoreItemLoader GetDetailDataByViewIndex can't find target index. index:{0} ", index ) );
			return new StoreDetailData();
		}
		return m_viewList[index];
	}
}
