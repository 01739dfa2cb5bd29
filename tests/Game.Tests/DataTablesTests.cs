/*
 * Loads the game's reader tables and a small test file through DataLoader, then checks sample
 * values and the errors that were logged.
 */
using UnityEngine;
using Xunit;

/// <summary>The data tables load as the game loads them.</summary>
public class DataTablesTests
{
	public DataTablesTests() { TestEnv.Fresh(); }

	[Fact]
	public void ReaderTablesFillTheirDataArrays()
	{
		BattleFieldReader.ReadData();
		MonsterReader.ReadData();
		BuildingReader.ReadData();
		PlayerReader.ReadData();
		TrapReader.ReadData();
		StoryReader.ReadData();
		PercentReader.ReadData();

		Assert.Equal(50, BattleFieldReader._totalBattleField);
		Assert.Equal("Battle_Traps", BattleFieldReader.GetData(1));
		Assert.Equal(2, BattleFieldReader.GetChapterMaxCount());
		Assert.Equal(1, BattleFieldReader.Data[0]._story_OP);
		Assert.True(MonsterReader.Data[10]._isBoss);
		Assert.Equal(0, BuildingReader.Data[6]._upgradeCost);
		Assert.True(PlayerReader.Data[1]._maxExp > 0);
		Assert.True(TrapReader.Data[6]._hp >= 1);
		Assert.NotNull(StoryReader.Data[1]._text[0]);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void DataLoaderKeepsItsRowRules()
	{
		DataLoader<GameServiceData> loader = new DataLoader<GameServiceData>();
		loader.LoadData("Test/LoaderRules");

		// The header is skipped, the row with a non-number id is skipped, and the blank row ends it.
		Assert.Equal(2, loader.GetCount());
		// Rows are kept by their id, not their position: ids 0 and 2 both exist although the count
		// is 2.
		Assert.Equal("quoted", loader.GetData(0).globalId);
		Assert.Equal("say \"hi\"", loader.GetData(2).globalId);
		// Loading the file logs exactly one error.
		Assert.Single(Engine.Errors);

		// An unknown id returns a non-null default row with null fields and logs a second error.
		GameServiceData unknown = loader.GetData(3);
		Assert.NotNull(unknown);
		Assert.Null(unknown.globalId);
		Assert.Equal(2, Engine.Errors.Count);
	}
}
