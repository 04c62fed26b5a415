using UnityEngine;
using Xunit;

// The level-selection menu, driven as the example drives it
public class MenuTests
{
	[Fact]
	public void StartReadsBackProgress()
	{
		// the level scene's name selects its level and theme, with its saved canicas
		Assert.Equal("hop", Game.startLevel);
		Assert.Equal("Green", Game.startDeco);
		Assert.Equal(2, Game.startCanicas);
		// the menu opens on the page of the saved level 13
		Assert.Contains("\"Fire\\nlocked\"", Game.startScreen);
	}

	[Fact]
	public void DrawShowsThePage()
	{
		Game.NewGame(1);
		Fases.IdFase = 0;
		Fases.SetLevelCanicasAchieved(1);
		string screen = Game.Menu();
		Assert.Contains("\"Straight On\\n3/3\"", screen);
		Assert.Contains("\"Corner\\n0/3\"", screen);
		Assert.Contains("\"Soft Curves\\nlocked\"", screen);
		// only the next page's arrow, on the right; the next page's levels out of view
		Assert.Contains("Label (712, 150, 60, 310) \">\"", screen);
		Assert.DoesNotContain("\"<\"", screen);
		Assert.DoesNotContain("Newbie", screen);
		// the frame on the saved level
		Rect r = Game.Find(screen, "Button", "Wake Up");
		Assert.Equal(new Rect(r.x - 2, r.y - 2, r.width + 4, r.height + 4), Game.Find(screen, "DrawTexture", "txFaseNow"));
	}

	[Fact]
	public void DragAndPageButtonsTurnPages()
	{
		// twelve canicas: levels up to "Newbie", the first of the next page, are open
		Game.NewGame(0);
		for(int id = 0; id < 4; id++)
		{
			Fases.IdFase = id;
			Fases.SetLevelCanicasAchieved(1);
		}
		string screen = Game.Menu();
		// a drag leftwards past a quarter of a page, released where "Newbie" comes: no level loads
		string drag = Game.Act("drag " + Game.Center(screen, "Corner") + " " + Game.Center(screen, "Straight On"));
		Assert.Equal("menu", Application.loadedLevelName);
		// while held, both pages stand in view, moved by the drag
		string held = drag.Split("-- frame")[2];
		Assert.Contains("Button (312, 150, 100, 100) \"Corner", held);
		Assert.Contains("Button (412, 150, 100, 100) \"Newbie", held);
		screen = Game.Act("");
		Assert.Contains("\"Newbie\\n0/3\"", screen);
		Assert.DoesNotContain("Straight On", screen);
		Game.Act("click " + Game.Center(screen, "<"));
		screen = Game.Act("");
		Assert.Contains("Straight On", screen);
		Game.Act("click " + Game.Center(screen, ">"));
		Assert.Contains("Newbie", Game.Act(""));
	}

	[Fact]
	public void ChoosingAnOpenLevelLoadsIt()
	{
		Game.NewGame(0);
		string screen = Game.Menu();
		// a locked level, or the menu inactive, loads nothing
		Game.Act("click " + Game.Center(screen, "Wake Up"));
		Fases.FlagActiu = false;
		Game.Act("click " + Game.Center(screen, "Straight On"));
		Assert.Equal("menu", Application.loadedLevelName);
		Fases.FlagActiu = true;
		Game.Act("click " + Game.Center(screen, "Straight On"));
		Assert.Equal("straight_on", Application.loadedLevelName);
		Assert.Equal("Dia", Fases.IdDeco);
		Assert.Equal(0, PlayerPrefs.GetInt("idFaseInit", -1));
	}

	[Fact]
	public void MenuStateIsKeptBetweenScenes()
	{
		Game.NewGame(0);
		Fases.SetEstatMenuOnStart(2);
		Fases.SetIdFaseFoliShow(25);
		string screen = Game.Menu();
		Assert.Equal(2u, Fases.GetEstatMenuOnStart());
		Assert.Equal(25, PlayerPrefs.GetInt("idFaseInit", -1));
		Assert.Contains("Ghost Tail", screen);
	}
}
