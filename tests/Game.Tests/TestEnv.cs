using System.Globalization;
using System.IO;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>One engine for all tests: a clean scene, time and prefs file for each test that asks.</summary>
static class TestEnv
{
	static TestEnv()
	{
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Engine.PrintLog = false;
		PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "GameTests-PlayerPrefs-" + System.Environment.ProcessId + ".txt");
	}

	/// <summary>A clean engine with no saved progress.</summary>
	public static void Fresh()
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		if (File.Exists(PlayerPrefs.FilePath)) File.Delete(PlayerPrefs.FilePath);
		Engine.Reset();
		Engine.SystemLanguage = SystemLanguage.English;
	}

	/// <summary>A new player's game as the host registers it, with the data loaded.</summary>
	public static void NewGame()
	{
		Fresh();
		Recipes.Register();
		DataManager.LoadData(true);
	}

	/// <summary>Runs host command lines, as a player's input.</summary>
	public static void Play(params string[] lines)
	{
		foreach (string line in lines) Commands.Run(line);
	}

	/// <summary>Hero 0 hits hard enough to down the boss in one shot.</summary>
	public static void OneShot()
	{
		HeroAtk atk = DataManager.playerInfo.GetHeroInfo(0).hero_Atk;
		atk.hero_Atk_final_Min = atk.hero_Atk_final_Max = 100000;
	}

	/// <summary>Presses a slider in its middle, drags it to the screen's x and lets go, as a player does.</summary>
	public static void Slide(string slider, float x)
	{
		Play("press " + slider + " 320 480", "drag " + slider + " " + x.ToString(CultureInfo.InvariantCulture) + " 480", "release " + slider);
	}

	/// <summary>The labels that `show` prints, as "path: text".</summary>
	public static string Screen() { return string.Join("\n", Commands.Screenshot()); }
}
