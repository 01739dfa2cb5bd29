using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The engine host's part: registers the scene recipes, loads the title scene, runs frames and
/// turns each input line into a player's action until the input ends or the game quits.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Recipes.Register();
		Engine.LoadScene(Recipes.Title);
		Engine.Step();
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
		{
			if (!Commands.Run(line)) break;
		}
		PlayerPrefs.Save();
		return 0;
	}
}
