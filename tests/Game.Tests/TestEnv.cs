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
		PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "GameTests-PlayerPrefs.txt");
	}

	public static void Fresh()
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		if (File.Exists(PlayerPrefs.FilePath)) File.Delete(PlayerPrefs.FilePath);
		Engine.Reset();
	}
}
