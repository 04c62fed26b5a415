using UnityEngine;
using System;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

// Fases is static: the tests run one at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game once for all the tests, as the player would: progress saved by an earlier run,
// a start straight in the level scene "hop", then the menu scene, as the example starts it
public class Game
{
	// what the start gave, before any test changed it
	public static string startLevel, startDeco, startScreen;
	public static int startCanicas;

	static Game()
	{
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("hop_canicas", 2);
		PlayerPrefs.SetInt("idFaseInit", 13);
		Application.loadedLevelName = "hop";
		Fases.Init();
		startLevel = Fases.IdStrFase;
		startDeco = Fases.IdDeco;
		startCanicas = Fases.GetNumCanicasFase();
		Application.loadedLevelName = "menu";
		startScreen = Printed(Player.Start) + Act("");
	}

	// a new game, the menu to open on that level's page
	public static void NewGame(int idFaseFoliShow)
	{
		Fases.SetIdFaseFoliShow(idFaseFoliShow);
		Fases.ResetGame();
	}

	// back from a level to the menu scene; returns its first frame
	public static string Menu()
	{
		Application.loadedLevelName = "menu";
		Player.menu.SendMessage("Start");
		return Act("");
	}

	// one line of the example's input; returns what its frames printed
	public static string Act(string line)
	{
		return Printed(() => Player.Act(line));
	}

	static string Printed(Action a)
	{
		TextWriter was = Console.Out;
		StringWriter w = new StringWriter();
		Console.SetOut(w);
		a();
		Console.SetOut(was);
		return w.ToString();
	}

	// the last control of that kind whose text starts so, as printed
	public static Rect Find(string screen, string kind, string text)
	{
		MatchCollection ms = Regex.Matches(screen, kind + @" \((\S+), (\S+), (\S+), (\S+)\) """ + Regex.Escape(text));
		Assert.NotEmpty(ms);
		GroupCollection g = ms[ms.Count - 1].Groups;
		return new Rect(float.Parse(g[1].Value, CultureInfo.InvariantCulture), float.Parse(g[2].Value, CultureInfo.InvariantCulture), float.Parse(g[3].Value, CultureInfo.InvariantCulture), float.Parse(g[4].Value, CultureInfo.InvariantCulture));
	}

	// "X Y" of the middle of that button, for the example's input
	public static string Center(string screen, string text)
	{
		Rect r = Find(screen, "(?:Button|Label)", text);
		return (r.x + r.width / 2) + " " + (r.y + r.height / 2);
	}
}
