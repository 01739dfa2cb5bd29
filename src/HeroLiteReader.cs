/*
 * Loads the Hero_Lite table into a static array indexed by hero id and offers lookups that turn
 * stored title and name ids into text through DataManager's string table. GetEvolveSpriteName
 * combines this data with the player's saved HeroInfo.
 */
using UnityEngine;


public static class HeroLiteReader {

    public static Data_HeroLite_Define[] Data=new Data_HeroLite_Define[GameDefine._maxDataLiteHero];
    
    public static int totalHero=0;
    
	public static void ReadData(){
        TextAsset textAsset=(TextAsset)Resources.Load("GameData/Hero_Lite",typeof(TextAsset));
        string[] lines=textAsset.text.Split(new char[]{'\n'});

        char[] split=new char[]{'\t'};
        
        for(int i=1;i<lines.Length;i++){
            if(lines[i]==string.Empty){
                break;
            }
            else{
                string[] tmpString=lines[i].Split(split,System.StringSplitOptions.RemoveEmptyEntries);
                int tmpId=System.Convert.ToInt32(tmpString[0]);
                Data[tmpId]=new Data_HeroLite_Define();
                Data[tmpId]._id=tmpId;
                Data[tmpId]._spriteName=tmpString[1];
                // Column 2 is not read; the title string id comes from column 3.
                Data[tmpId]._titleStringID=System.Convert.ToInt32(tmpString[3]);
                Data[tmpId]._nameStringID=System.Convert.ToInt32(tmpString[4]);
                
                Data[tmpId]._element=EnumDefine.GetElement(tmpString[5]);
                
                Data[tmpId]._tallentID=System.Convert.ToInt32(tmpString[6]);

                // Abilities fill the columns from 7 on, each divided by 100: 85 gives 0.85. Age is
                // read from the fixed column 12, so abilities must end by column 11.
                for(int j=0;j<GameDefine._maxHeroLiteAbility;j++){
                    Data[tmpId]._heroAbility[j]=System.Convert.ToInt32(tmpString[7+j])/100f;
                }

                Data[tmpId]._age=System.Convert.ToInt32(tmpString[12]);
                Data[tmpId]._personalityID=System.Convert.ToInt32(tmpString[13]);
                Data[tmpId]._interestID=System.Convert.ToInt32(tmpString[14]);
                Data[tmpId]._introduceID=System.Convert.ToInt32(tmpString[15]);
                // Skill picture names start at column 16 and must end before the fixed column 19.
                for(int j=0;j<GameDefine._maxHeroLiteSkillPicName;j++){
                    Data[tmpId]._skillPicName[j]=tmpString[16+j];
                }
                Data[tmpId]._skillDescriptionID=System.Convert.ToInt32(tmpString[19]);

                Data[tmpId]._realHP=System.Convert.ToInt32(tmpString[20]);
                Data[tmpId]._realATK_M=System.Convert.ToInt32(tmpString[21]);
                Data[tmpId]._realATK_m=System.Convert.ToInt32(tmpString[22]);
                // Ball range is in thousandths: 1500 gives 1.5; the two crit values below are in
                // hundredths.
                Data[tmpId]._realBallRange=System.Convert.ToInt32(tmpString[23])/1000f;
                Data[tmpId]._realCRI_C=System.Convert.ToInt32(tmpString[24])/100f;
                Data[tmpId]._realCRI_P=System.Convert.ToInt32(tmpString[25])/100f;
                Data[tmpId]._realDEF=System.Convert.ToInt32(tmpString[26]);
            }
        }
    }
    
    			
    public static int GetSkillID(int heroID,int skillSlot){
		return 0;
	}
	
	public static int GetEvolveCost(int heroID,int evolve){
		return 0;
	}
	
	public static string GetEvolveSpriteName(int heroId){
		PlayerInfo playerInfo=DataManager.playerInfo;
		HeroInfo heroInfo=playerInfo.GetHeroInfo(heroId);
		// Indexes Data by heroInfo.id and appends the evolve level, so sprite Hero03 at evolve 2
		// gives Hero03_2.
		return Data[heroInfo.id]._spriteName+"_"+heroInfo.evolve.ToString();
	}

	public static string GetHeroTitle(int heroId){
		// Turns the stored string id into text via DataManager.
		return DataManager.GetTextByStringId(Data[heroId]._titleStringID);
	}
	
	public static string GetHeroName(int heroId){
		return DataManager.GetTextByStringId(Data[heroId]._nameStringID);
	}
}
