/*
 * Checks the menu scenes through the host: which scene each button loads, which theme each scene
 * plays and at what volume, how the high-score screen reads its rows from PlayerPrefs.txt, and how
 * HighScoreManager orders, trims, keeps and clears its table. Host.Start puts the game back at the
 * main menu wherever a test needs a fresh start, and the printed log shows what music played.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : HostTest
{
	[Fact]
	public void MainMenuStartsWithItsThemeAndItsButtonsLeadOn()
	{
		Run("wait 0.1");
		Assert.Equal(GameManager.GameState.MainMenu, GameManager.Instance.currentState);
		Assert.Equal(3, GameManager.Instance.Lives);
		Assert.Contains("Music Manager plays mainTheme at volume 1", output.ToString());
		Run("click Play", "wait 0.1");
		Assert.Equal("MainLevel1", Application.loadedLevelName);
		Assert.Equal(GameManager.GameState.Gameplay, GameManager.Instance.currentState);
		// Host.Start brings the main menu back so that each further button is tried from it; Quit
		// must make Host.Run return false.
		Host.Start();
		Run("click HighScores");
		Assert.Equal("HighScores", Application.loadedLevelName);
		Host.Start();
		Run("click Credits");
		Assert.Equal("Credits", Application.loadedLevelName);
		Host.Start();
		Assert.False(Host.Run("click Quit"));
	}

	[Fact]
	public void CreditsPlayItsThemeAndAnyKeyGoesBack()
	{
		Run("wait 0.1", "click Credits", "wait 0.1");
		Assert.Equal(GameManager.GameState.CreditLevel, GameManager.Instance.currentState);
		Assert.Contains("Music Manager plays creditsTheme at volume 1", output.ToString());
		Run("key", "wait 0.1");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal(2, Count("plays mainTheme"));
	}

	[Fact]
	public void HighScoreScreenShowsTheStoredRowsBestFirst()
	{
		// Each line of the prefs file holds a type, a key and a value, split by tabs; the two
		// stored scores fill two rows.
		File.WriteAllText("PlayerPrefs.txt", "int\tHighScore1score\t900\nstring\tHighScore1name\tAnna\nint\tHighScore2score\t500\nstring\tHighScore2name\tBo\n");
		Run("wait 0.1", "click HighScores", "wait 0.1");
		// A row shows the rank, the name and the score, spaced as written here; the third row has
		// no score and stays empty.
		Assert.Equal("1  Anna         900", Find("Row1").GetComponent<tk2dTextMesh>().shownText);
		Assert.Equal("2  Bo         500", Find("Row2").GetComponent<tk2dTextMesh>().shownText);
		Assert.Equal("", Find("Row3").GetComponent<tk2dTextMesh>().shownText);
		Assert.Contains("plays highScoreTheme at volume 1", output.ToString());
		Run("click Back");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void HighScoresAreKeptAcrossRunsOnceTheGameQuits()
	{
		// A score saved before Quit must still be there after the host starts again.
		HighScoreManager.Instance.SaveHighScore("Anna", 700);
		Run("click Quit");
		Host.Start();
		Assert.Equal("Anna", HighScoreManager.Instance.getHighScore().Single().name);
	}

	[Fact]
	public void TableKeepsTheTopTenInOrder()
	{
		HighScoreManager table = HighScoreManager.Instance;
		table.SaveHighScore("old", 500);
		table.SaveHighScore("best", 800);
		// A score equal to one already stored goes below it, so new follows old.
		table.SaveHighScore("new", 500);
		Assert.Equal(new[] { "best", "old", "new" }, table.getHighScore().Select(s => s.name));
		// Twelve entries are saved in all. The table keeps best, the eight entries at 600 and old,
		// and it drops new and low.
		for (int i = 0; i < 8; i++)
		{
			table.SaveHighScore("p" + i, 600);
		}
		table.SaveHighScore("low", 1);
		Assert.Equal(10, table.getHighScore().Count);
		Assert.Equal("old", table.getHighScore().Last().name);
		table.clearHighScores();
		Assert.Empty(table.getHighScore());
	}

	[Fact]
	public void EachSceneStartsItsThemeOnceAndAMenuButtonStopsTheOld()
	{
		Run("wait 0.1");
		// The menu's music object is held here so that its destruction after Play can be checked.
		GameObject menuMusic = Find("Music Manager");
		Run("click Play", "wait 1");
		Assert.True(menuMusic == null);
		// The level theme starts once, at volume 0.2, and the menu theme was played only the one
		// time.
		Assert.Equal(1, Count("Music Manager plays level1Theme at volume 0.2"));
		Assert.Equal(1, Count("plays mainTheme"));
	}
}
