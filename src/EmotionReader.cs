/*
 * Loads the String_Emotion table into a static array indexed by emotion id, keeping only each
 * row's first text column; ReadData must run before the array is read.
 */
using UnityEngine;

public static class EmotionReader {
    public static Data_Emotion_Define[] Data=new Data_Emotion_Define[GameDefine._maxDataEmotion];
    
	public static void ReadData(){
        TextAsset files=(TextAsset)Resources.Load("GameData/String_Emotion",typeof(TextAsset));
        string[] lines=files.text.Split(new char[]{'\n'});
        
        char[] split=new char[]{'\t'};
        
        for(int i=1;i<lines.Length;i++){
            // Row 0 is the header; the first empty line ends the read.
            if(lines[i]==string.Empty){
                break;
            }
            else{
                string[] tmpString=lines[i].Split(split,System.StringSplitOptions.RemoveEmptyEntries);
                int tmpId=System.Convert.ToInt32(tmpString[0]);
                Data[tmpId] = new Data_Emotion_Define();
                Data[tmpId]._emotionID=tmpId;
                Data[tmpId]._emotionString = tmpString[1];
            }
        }
    }
}
