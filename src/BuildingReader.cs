/*
 * Loads the Building table into a static array indexed by row id, which the getters treat as the
 * building level, so ReadData must run before any lookup.
 */
using UnityEngine;

public static class BuildingReader {

    public static Data_Building_Define[] Data=new Data_Building_Define[GameDefine._maxDataBuilding];
    
	public static void ReadData(){
        TextAsset files=(TextAsset)Resources.Load("GameData/Building",typeof(TextAsset));
        string[] lines=files.text.Split(new char[]{'\n'});
        
        char[] split=new char[]{'\t'};
        
        for(int i=1;i<lines.Length;i++){
            if(lines[i]==string.Empty){
                break;
            }
            else{
                // Empty cells are dropped, so a blank column shifts the ones after it.
                string[] tmpString=lines[i].Split(split,System.StringSplitOptions.RemoveEmptyEntries);
                int tmpId=System.Convert.ToInt32(tmpString[0]);
                Data[tmpId]=new Data_Building_Define();
                Data[tmpId]._id=tmpId;
                Data[tmpId]._buildingName=tmpString[1];
                Data[tmpId]._upgradeCost=System.Convert.ToInt32(tmpString[2]);
                // Stored as a fraction: 25 gives 0.25.
                Data[tmpId]._buildingEffect= System.Convert.ToInt32(tmpString[3])/100f;
            }
        }
    }

    public static int GetUpgradeCost(int buildingLv){
		return Data[buildingLv]._upgradeCost;
	}

	public static float GetBuildingEffect(int buildingLv){
		return Data[buildingLv]._buildingEffect;
	}
	

}
