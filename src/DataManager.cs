/*
 * Static access point for persisted settings and progress, the table loaders and the localized
 * text lookup. LoadData runs once, or again with isOverwrite, in a fixed order: static readers,
 * table loaders, stored player and game info, then a default language taken from the system
 * language when none is stored. It then sets the game-service ids and the rate-prompt strings.
 * Text lookups fetch a row from textAssetLoader in the current language and rewrite bracket
 * keywords through ModifyStringKeyWord.
 */
using System.Collections.Generic;
using UnityEngine;

using VoxelBusters.NativePlugins;
using VoxelBusters.NativePlugins.Utility;

public static class DataManager
{
#region Preview
	public static PlayerInfo playerInfo = new PlayerInfo();
	public static GameInfo gameInfo = new GameInfo();
#endregion

	#region Loader
	public static DataLoader<TextAssetData> textAssetLoader = new DataLoader<TextAssetData>();
	public static DataLoader<StoryPreviewData> storyPreviewLoader = new DataLoader<StoryPreviewData>();
	public static DataLoader<TutorialDetailData> tutorialDetailLoader = new DataLoader<TutorialDetailData>();
	public static StoreItemLoader storeItemLoader = new StoreItemLoader();

	public static DataLoader<GameServiceData> leaderboardLoader = new DataLoader<GameServiceData>();
	public static DataLoader<GameServiceData> achievementLoader = new DataLoader<GameServiceData>();

	public static DataLoader<CreditData> creditLoader = new DataLoader<CreditData>();
#endregion

	/// <summary>
	/// Set only after loading; while false, GetTextByStringId logs an error but still tries the
	/// lookup.
	/// </summary>
	static bool m_isReady = false;
	public static void LoadData( bool isOverwrite = false )
	{
		if( !m_isReady || isOverwrite )
		{
			#region Reader
			HeroReader.ReadData();
			HeroLiteReader.ReadData();
			HeroSkillReader.ReadData();
			MonsterReader.ReadData();
			BattleFieldReader.ReadData();
			StringReader.ReadData();
			StringHeroReader.ReadData();
			TrapReader.ReadData();
			PercentReader.ReadData();
			PlayerReader.ReadData();
			StoryReader.ReadData();
			EmotionReader.ReadData();
			TutorialReader.ReadData();
			BuildingReader.ReadData();
#endregion

			#region Loader
			textAssetLoader.LoadData( "GameData/TextAsset" );
			storyPreviewLoader.LoadData( "GameData/StoryPreview" );
			tutorialDetailLoader.LoadData( "GameData/TutorialPage" );
			storeItemLoader.LoadData( "GameData/Store" );

			leaderboardLoader.LoadData( "GameData/Leaderboard" );
			achievementLoader.LoadData( "GameData/Achievement" );

			creditLoader.LoadData( "GameData/Credit" );
#endregion

			#region Preview
			playerInfo.LoadData();
			gameInfo.LoadData();
			// LanguageType.None means no language was stored; the chosen language is set here but
			// not saved.
			if( gameInfo.language == LanguageType.None )
			{
				switch( Application.systemLanguage )
				{
					case SystemLanguage.Chinese:
						gameInfo.SetLanguage( LanguageType.Traditional );
						break;
					case SystemLanguage.Japanese:
						gameInfo.SetLanguage( LanguageType.Japan );
						break;
					default:
						gameInfo.SetLanguage( LanguageType.English );
						break;
				}
			}
#endregion
			// Leaderboard and achievement rows become IDContainer arrays that carry the global id
			// together with the Android and iOS ids.
			GameServiceModel.Instance.SetByLoader(
				GetContainer( leaderboardLoader.GetDataList() ), GetContainer( achievementLoader.GetDataList() ) );

			// Set before the RateMyApp strings are read, so those lookups don't log the not-ready
			// error.
			m_isReady = true;

			NPBinding.Utility.RateMyApp.SetStrings(
				GetTextByStringId( 2700 ),
				GetTextByStringId( 2701 ),
				GetTextByStringId( 2702 ),
				GetTextByStringId( 2703 ),
				GetTextByStringId( 2704 ) );
		}
	}

	static IDContainer[ ] GetContainer( List<GameServiceData> datas )
	{
		// One IDContainer per row, in the same order as GetDataList.
		var container = new IDContainer[datas.Count];
		for( int index = 0; index < container.Length; index++ )
		{
			container[index] = new IDContainer(
				datas[index].globalId,
				new[]
				{
					PlatformID.Android( datas[index].androidBackStageId ), PlatformID.IOS( datas[index].iOSTypeBackStageId )
				} );
		}

		return container;
	}


#region String Table
	/// <summary>
	/// Return localize text by string id.
	/// </summary>
	public static string GetTextByStringId( int stringId )
	{
		if( !m_isReady )
			Debug.LogError( "GetTextByStringId fail. DataManager is not ready. Please do LoadData first." );

		// GetData returns an empty TextAssetData for an unknown id, so a missing string comes back
		// as an empty string rather than null.
		string text = textAssetLoader.GetData( stringId ).GetText( gameInfo.language );
		return ModifyStringKeyWord( text );
	}

	/// <summary>
	/// Return localize text by string id and fill with [keyword]. 
	/// </summary>
	public static string GetTextByStringId( int stringId, params object[] args )
	{
		string text = GetTextByStringId( stringId );

		// Formatting runs after the keyword rewrite, so {0} placeholders pass through the rewrite
		// unchanged.
		if( args != null && args.Length > 0 )
			text = string.Format( text, args );

		return text;
	}
#endregion

	#region String Keyword
	struct StringKeyWordInfo
	{
		public string KeyWord;
		public string ModifyString;
	}
	/// <summary>
	/// The rule for key word is like "[keyword]", will length is 3,
	/// like "[b]", "[/b]", "[j]blank".
	/// </summary>
	static string ModifyStringKeyWord( string tmpString )
	{
		// Scans one character at a time, and at each "[" tries fixed-width forms in order. Width
		// 3: [b] is kept, [j] becomes a newline, and anything else is copied. Width 4: [/b]
		// becomes [-][/b], and anything else is copied. Width 8 is copied whole. [faceid:N] and
		// [faceid:NN] become that emotion's text wrapped in [00FF00] and [-]. For example, "a[j]b"
		// becomes "a\nb".
		string newString = string.Empty;
		for( int index = 0, end = tmpString.Length; index < end; index++ )
		{
			if( tmpString.Substring( index, 1 ) == "[" )
			{
				#region length恆為3的KeyWord 如"[b]"、"[/b]"、"[j]"
				if( ( index + 3 ) <= end &&
					tmpString.Substring( index, 1 ) == "[" && tmpString.Substring( index + 2, 1 ) == "]" )
				{
					// Each match adds its width minus one to index, and the loop's own increment
					// skips the last character.
					if( tmpString.Substring( index + 1, 1 ) == "b" )
					{
						newString += "[b]";

						// skip keyword "[*]" 
						index += 3 - 1;
						continue;
					}
					else if( tmpString.Substring( index + 1, 1 ) == "j" )
					{
						newString += "\n";

						// skip keyword "[j]" 
						index += 3 - 1;
						continue;
					}
					else
					{
						newString += tmpString.Substring( index, 3 );

						// skip keyword "[*]" 
						index += 3 - 1;
						continue;
					}
				}
#endregion
#region length恆為4的KeyWord 如"[/b]"
				else if( ( index + 4 ) <= end &&
						 tmpString.Substring( index, 1 ) == "[" && tmpString.Substring( index + 3, 1 ) == "]" )
				{
					if( tmpString.Substring( index + 1, 2 ) == "/b" )
					{
						newString += "[-][/b]";
						index += 4 - 1;
						continue;
					}
					else
					{
						newString += tmpString.Substring( index, 4 );
						index += 4 - 1;
						continue;
					}
				}
#endregion
#region length恆為8的KeyWord 如"[abcdef]"
				else if( ( index + 8 ) <= tmpString.Length &&
						tmpString.Substring( index, 1 ) == "[" && tmpString.Substring( index + 7, 1 ) == "]" )
				{
					newString += tmpString.Substring( index, 8 );
					index += 8 - 1;
					continue;
				}
#endregion
#region length大於等於10的KeyWord 如"[faceid:**]"
				//只針對emotion後方是兩位數的才需要判斷長度，一位數的格式如emotion(1)
				//故先認證(8)再判斷格式
				else if( ( index + 10 ) <= end && tmpString.Substring( index, 8 ) == "[faceid:" &&
						 tmpString.Substring( index + 9, 1 ) == "]" )
				{
					// The single digit after "faceid:" indexes EmotionReader.Data, so [faceid:3]
					// inserts entry 3's _emotionString.
					newString += "[00FF00]" +
								 EmotionReader.Data[System.Convert.ToInt32( tmpString.Substring( index + 8, 1 ) )]._emotionString +
								 "[-]";
					// skip keyword "[faceid:*]"
					index += 10 - 1;
					continue;
				}
				else if( ( index + 11 ) <= end && tmpString.Substring( index, 8 ) == "[faceid:" &&
						 tmpString.Substring( index + 10, 1 ) == "]" )
				{
					// Two-digit form: [faceid:12] reads entry 12.
					newString += "[00FF00]" +
								 EmotionReader.Data[System.Convert.ToInt32( tmpString.Substring( index + 8, 2 ) )]._emotionString +
								 "[-]";
					// skip keyword "[faceid:**]"
					index += 11 - 1;
					continue;
				}
#endregion
			}
			// Ordinary characters, and any "[" that matches no form, are copied unchanged.
			newString += tmpString.Substring( index, 1 );
		}
		return newString;
	}
#endregion
}
