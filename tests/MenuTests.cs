/*
 * Drives the menu "Men" with taps and keys and checks what its repaint pass draws and what it
 * logs. It covers the first-start language question, the mode and level lists with scores from
 * PlayerPrefs set before the start, the quack and its pause, what Escape leads to, and the banner.
 */
using UnityEngine;
using Xunit;

// The menu "Men": the language, the modes, the Duck house levels, the quack, Escape and the banner.
public class MenuTests
{
	[Fact]
	public void FirstStartAsksTheLanguageAndEnglishShowsPlay()
	{
		// A new PlayerPrefs file means no language has been chosen yet.
		string shown = Play.Start();
		Assert.Contains("button \"English\"", shown);
		Assert.Contains("button \"Русский\"", shown);
		Assert.DoesNotContain("Play", shown);
		Assert.Contains("button \"Play\"", Play.Do("tap 400 150"));
	}

	[Fact]
	public void TheLanguageChosenIsKeptAcrossARestart()
	{
		Play.Start();
		Assert.Contains("button \"Играть\"", Play.Do("tap 400 250", "wait 1"));
		// A restart keeps the same PlayerPrefs file but resets the static fields, as a new process
		// would.
		string restarted = Play.Start(restart: true);
		Assert.DoesNotContain("English", restarted);
		Assert.Contains("button \"Играть\"", restarted);
		Assert.Contains("button \"Кормить уток\"", Play.Do("tap 400 240"));
	}

	[Fact]
	public void PlayShowsTheModesWithTheirBestAndOkLoadsTheLevel()
	{
		// With LangChoisen set to 1 the language question is skipped and the menu comes up in
		// English.
		Play.Start(prefs: () => { PlayerPrefs.SetFloat("LangChoisen", 1); PlayerPrefs.SetFloat("L1Score", 700); PlayerPrefs.SetFloat("MaxLStar", 4); });
		string modes = Play.Do("tap 400 240");
		Assert.Contains("button \"Free feedeng\"", modes);
		Assert.Contains("button \"Duck house\"", modes);
		Assert.Contains("button \"Star Hunt\"", modes);
		string free = Play.Do("tap 400 150");
		Assert.Contains("ducks get too big", free);
		Assert.Contains("button \"Best score:700\"", free);
		Assert.Contains("scene loaded: Duck", Play.Do("tap 400 430"));
		Assert.Equal(0, Har.currentLvl);

		Play.Do("key Escape", "wait 1", "tap 400 240");
		Assert.Contains("button \"Best score:4\"", Play.Do("tap 400 380"));
		Assert.Contains("scene loaded: Duck", Play.Do("tap 400 430"));
		Assert.Equal(5, Har.currentLvl);
	}

	[Fact]
	public void DuckHouseShowsOnlyOpenedLevelsTheirStarsAndTheTotalBest()
	{
		Play.Start(prefs: () =>
		{
			PlayerPrefs.SetFloat("LangChoisen", 1);
			PlayerPrefs.SetFloat("levelOpened", 1);
			PlayerPrefs.SetFloat("L3Star", 2);
			PlayerPrefs.SetFloat("L2Score", 300);
			PlayerPrefs.SetFloat("L3Score", 450);
		});
		// levelOpened 1 gives two level buttons. The second one, drawn at 16,288 160x160, holds
		// the tap at 50,350. Its total of 750 is L2Score 300 plus L3Score 450.
		string levels = Play.Do("tap 400 240", "tap 400 240");
		Assert.Equal(2, levels.Split("button DuckPic").Length - 1);
		Assert.Contains("button DuckPic 16,288 160x160", levels);
		Assert.Equal(2, levels.Split("texture StarPic").Length - 1);
		Assert.Contains("texture StarPic 136,336 56x56", levels);
		Assert.Contains("button \"Best total score:750\"", Play.Do("tap 50 350"));
		Assert.Contains("scene loaded: Duck", Play.Do("tap 400 430"));
		Assert.Equal(2, Har.currentLvl);
	}

	[Fact]
	public void TheDuckPictureOrSpaceQuacksButNotWithinItsPause()
	{
		// Seed 2 fixes the random choices. After the picture's quack, a Space press and 20 more
		// frames bring no sound, while the next 10 frames do.
		Play.Start(seed: 2, prefs: () => PlayerPrefs.SetFloat("LangChoisen", 1));
		Assert.Contains("sound: Quack_", Play.Do("tap 700 240", "wait 1"));
		Assert.DoesNotContain("sound:", Play.Do("key Space", "wait 20"));
		Assert.Contains("sound: Quack_", Play.Do("wait 10"));
	}

	[Fact]
	public void EscapeGoesBackFromASubmenuThenQuitsOrShowsTheCannonGame()
	{
		Play.Start(seed: 1, prefs: () => PlayerPrefs.SetFloat("LangChoisen", 1));
		Play.Do("tap 400 240");
		string back = Play.Do("key Escape");
		Assert.Contains("button \"Play\"", back);
		Assert.DoesNotContain("quit", back);
		Assert.Contains("* quit", Play.Do("wait 30", "key Escape"));

		// Restarted with seed 5, Escape at the menu shows the cannon offer instead of quitting.
		// Its left button opens a store page and its right button quits.
		Play.Start(seed: 5, restart: true);
		string cannon = Play.Do("key Escape");
		Assert.Contains("texture CannonPic", cannon);
		Assert.Contains("button \"Yes!\"", cannon);
		Assert.Contains("URL opened (no browser here): https://play.google.com/store/apps/details?id=com.SyrofenAA.CannonTimeDemo", Play.Do("tap 200 430"));
		Assert.Contains("* quit", Play.Do("tap 600 430"));
	}

	[Fact]
	public void TheBannerShowsAtTheMenuAndHidesInPlay()
	{
		// The banner appears at the menu and hides once a level is entered.
		Assert.Contains("* banner shown", Play.Start());
		Assert.Contains("* banner hidden", Play.Enter(0));
	}
}
