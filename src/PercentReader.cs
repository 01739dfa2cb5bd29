/*
 * Loads GameData/Percent, one row per EnumDefine.Percent value with 11 breakpoints each, and maps
 * a raw stat value to a fraction by linear interpolation between those breakpoints, where
 * breakpoint j stands for j * 0.1.
 */
using UnityEngine;
using System;

//define data structure
public class Data_Percent_Define
{
	public int 					_id;
	public string 				_type;
	/// <summary>
	/// Entry j is the stat value that maps to the fraction j * 0.1, so 11 entries cover 0.0 through
	/// 1.0.
	/// </summary>
	public float[] 				_Value = new float[11];
}

public static class PercentReader 
{
	//reading
	public static Data_Percent_Define[]		Data = new Data_Percent_Define[GameDefine._maxDataPercent] ;
	
	public static void ReadData ()
	{
		TextAsset tmpAsset = (TextAsset) Resources.Load("GameData/Percent",typeof(TextAsset));
		string[] tmpLine = tmpAsset.text.Split("\n"[0]);
		char[] tmpChar = {'\t'};
		
		for(int i=1 ; i<tmpLine.Length ; i++)
		{
			if(tmpLine[i]==string.Empty)
				break;
			
			string[] item = tmpLine[i].Split(tmpChar, StringSplitOptions.RemoveEmptyEntries);
			
			int tmp_id = Convert.ToInt32(item[0]);
			Data[tmp_id] = new Data_Percent_Define();
			
			Data[tmp_id]._id = tmp_id;						//0
			Data[tmp_id]._type = item[1];				//1
			for(int j=0 ; j<Data[tmp_id]._Value.Length ; j++)
			Data[tmp_id]._Value[j] = (float)Convert.ToDouble(item[2+j]);
		}
	}
	
	/// <summary>
	/// Finds the first breakpoint strictly above value and interpolates between it and the one
	/// before. With breakpoints 0, 10, 20 and value 15, i is 2 and the result is (15 - 10) * 0.1 /
	/// (20 - 10) + 0.1 = 0.15. A value below entry 0 extrapolates from the first segment: -5 there
	/// gives -0.05.
	/// </summary>
	public static float Calculate(EnumDefine.Percent type,float value)
	{
		for(int i=1;i<Data[(int)type]._Value.Length;i++)
		{
			if(value<Data[(int)type]._Value[i])
			{
				float tmpWhere = i*0.1f;
				float prevWhere = (i-1)*0.1f;
				float tmpTop = Data[(int)type]._Value[i];
				float prevTop = Data[(int)type]._Value[i-1];
				
				return (value -prevTop) * (tmpWhere-prevWhere) / (tmpTop-prevTop) + prevWhere;
			}
		}

		// Reached when value is at or above the last breakpoint, so the fraction is capped at 1.
		return 1;
	}
	
}
