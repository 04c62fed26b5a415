/*
 * Drives Fases as a level scene would and checks the current level's data, its scoring, how won
 * canicas open later levels and how a new game clears saved progress. Each test starts with
 * Game.NewGame, so it does not depend on what an earlier test saved.
 */
using UnityEngine;
using Xunit;

// What the level scenes ask of Fases
public class LevelTests
{
	[Fact]
	public void CurrentLevelData()
	{
		Game.NewGame(0);
		// "threephasic" is the key, "threecube" its own id
		Fases.IdStrFase = "threephasic";
		Fases.IdFase = 0;
		// Going to level 0 and back to 39 lands again on the level the key chose.
		Fases.IdFase = 39;
		Assert.Equal("threephasic", Fases.IdStrFase);
		Assert.Equal("Desert", Fases.GetFaseIdDeco());
		Assert.Equal("skyDesert", Fases.GetDeco().sky);
		Assert.Equal(255, Fases.GetDeco("Star").b);
		Assert.Equal("Three Phasic", Fases.GetFaseName());
		Assert.True(Fases.FlagMissatgeInit);
		Assert.Equal("The GATES may open\nand close intermittently", Fases.GetMissatgeInit());
		Assert.Null(Fases.GetMissatgeInitTx());
		Assert.False(Fases.GetFlagAngleAccepted());
		Fases.IdStrFase = "electric_jump";
		Assert.False(Fases.FlagMissatgeInit);
		Assert.True(Fases.GetFlagAngleAccepted());
		Fases.IdStrFase = "musical_scale";
		Assert.False(Fases.FlagMissatgeInit);
	}

	[Fact]
	public void ScoringKeepsTheBest()
	{
		Game.NewGame(0);
		// best 2 shots, loser 5
		Fases.IdStrFase = "soft_curves";
		Assert.Equal(new[]{3, 2, 1}, new[]{Fases.NumCanicas(2), Fases.NumCanicas(4), Fases.NumCanicas(5)});
		Assert.Equal(new[]{"2", "4", "5"}, new[]{Fases.ShotsBest(), Fases.ShotsMin(), Fases.ShotsLose()});
		Assert.True(Fases.isNumCanicasImproved(4));
		// 4 shots save 2 canicas; 9 shots would give only 1, so the saved 2 stays and 4 no longer
		// counts as better.
		Fases.SetLevelCanicasAchieved(4);
		Fases.SetLevelCanicasAchieved(9);
		Assert.False(Fases.isNumCanicasImproved(4));
		Assert.Equal(2, PlayerPrefs.GetInt("soft_curves_canicas", 0));
		// the total of 2 opens level 2; the refused check touches level 5, not the current one
		Fases.IdFase = 1;
		Assert.True(Fases.isNextFasePosible());
		Fases.IdFase = 4;
		Assert.False(Fases.isNextFasePosible());
		Assert.Equal(2, Fases.GetNumCanicasFase());
		// 102 levels at 3 canicas each make 306.
		Assert.Equal(306, Fases.GetCanicasMax());
	}

	[Fact]
	public void ProgressOpensLevels()
	{
		Game.NewGame(0);
		Fases.IdFase = 0;
		// With nothing won, level 1 is closed; one canica makes the total 1 and opens it.
		Assert.False(Fases.isNextFasePosible());
		Fases.SetLevelCanicasAchieved(1);
		Assert.True(Fases.isNextFasePosible());
		Assert.Equal(1, Fases.IdFase);
		// 21 canicas would open level 20, but the free version ends before it
		for(int id = 1; id < 7; id++)
		{
			Fases.IdFase = id;
			Fases.SetLevelCanicasAchieved(1);
		}
		Fases.IdFase = 18;
		// From 18 the first check passes and the second is refused, since ids from 20 up are past
		// the free version.
		Assert.True(Fases.isNextFasePosible());
		Assert.False(Fases.isNextFasePosible());
		// 101 is the last of the 102 levels, so there is no next one.
		Fases.IdFase = 101;
		Assert.False(Fases.isNextFasePosible());
		for(int id = 0; id < 102; id++)
		{
			Assert.False(Fases.GetAllFlagGua());
			Fases.IdFase = id;
			Fases.SetGua();
		}
		Assert.True(Fases.GetAllFlagGua());
		// One per level marked, 102 in all.
		Assert.Equal(102, PlayerPrefs.GetInt("statsGua", 0));
	}

	[Fact]
	public void ResetGameWipesProgress()
	{
		Game.NewGame(0);
		Fases.IdStrFase = "straight_on";
		Fases.SetLevelCanicasAchieved(1);
		Fases.SetGua();
		Fases.FlagPlus = true;
		Fases.SetIdFaseFoliShow(7);
		Fases.ResetGame();
		Assert.Equal(0, Fases.GetNumCanicasFase());
		Assert.False(Fases.FlagPlus);
		// ResetGame removes the saved keys rather than writing zeros, so the -1 default comes
		// back.
		Assert.Equal(-1, PlayerPrefs.GetInt("straight_on_canicas", -1));
		Assert.Equal(-1, PlayerPrefs.GetInt("idFaseInit", -1));
		Assert.False(Fases.isNextFasePosible());
	}
}
