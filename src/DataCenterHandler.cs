/*
 * Holds the shared DataCenter and Story references and loads game data on the first call, or again
 * whenever isOverwrite is true.
 */
using UnityEngine;

public static class DataCenterHandler {
	public static DataCenter myDataCenter=null;
	public static Story myStory;
	
	public static bool _isReady=false;
	

	
	public static void LoadData(bool isOverwrite=false){
		if(!_isReady || isOverwrite){
			DataManager.LoadData(isOverwrite);
			_isReady=true;
		}
	}
}
