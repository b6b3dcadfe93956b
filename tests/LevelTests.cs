/*
 * Plays the Duck house levels 1 to 4 and the Star Hunt level 5 through Play's typed commands. It
 * checks how each level is set out, how the ducks and stars react to bread, the scores and stars
 * saved on OK, and the hunt's clock. Each test enters through Play.Enter, which starts with a new
 * PlayerPrefs file and a seeded Random.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Duck house, levels 1 to 4, and Star Hunt, level 5.
public class LevelTests
{
	[Theory]
	[InlineData(1, "Duck_house")]
	[InlineData(2, "Duck_house_place")]
	[InlineData(3, "Duck_house_place_1")]
	[InlineData(4, "Duck_house_place_2")]
	public void ADuckHouseLevelIsSetOutAndItsDucksWaitUntilFed(int level, string housePlace)
	{
		Play.Enter(level);
		Vector3 house = Play.Find(housePlace).transform.position;
		// Of the groups Level_0 to Level_5, only the chosen level's group can still be found once
		// its first frame has run.
		for (int other = 0; other <= 5; other++)
			Assert.Equal(other == level, Play.Find("Level_" + other) != null);
		Assert.Equal(Play.Find("Lvl" + level + "Player").transform.position, Play.Find("Player").transform.position);
		Assert.Equal(house, Play.Find("Duck_house").transform.position);
		// Scenes builds Duck_place_2 and Duck_place_3 at local x 0 and 1 under Duck_house, so
		// these checks show that the home places moved with the house.
		Assert.Equal(house, Play.Find("Duck_place_2").transform.position);
		Assert.Equal(house + new Vector3(1, 0, 0), Play.Find("Duck_place_3").transform.position);
		Play.AssertLooksAt(Play.Find("CamTag" + (level + 1)).transform);
		Vector3[] ducks = Play.Ducks(level).Select(d => d.position).ToArray();
		// 300 frames are five seconds at 60 frames a second, with no bread thrown, and the ducks
		// must not have moved.
		Play.Do("wait 300");
		Assert.Equal(ducks, Play.Ducks(level).Select(d => d.position));
	}

	[Fact]
	public void FedDucksGoHomeAndOkKeepsTheBetterStarsAndOpensTheNextLevel()
	{
		// A stored score of 5000 is above the 4 × 150 this run earns, so it must survive the save
		// on OK.
		Play.Enter(1, prefs: () => PlayerPrefs.SetFloat("L2Score", 5000));
		string shown = "";
		for (int i = 0; i < 20 && !shown.Contains("Level clear!"); i++)
			shown = Play.Do("key Space", "wait 400");
		Assert.Contains("button \"Level clear!\"", shown);
		Assert.Contains("* banner shown", shown);
		// Splitting on the text gives one more part than there are matches, so this counts the
		// occurrences.
		Assert.Equal(3, shown.Split("texture StarTecture").Length - 1);
		Assert.Equal(4, Har.ducksInPlase);
		Assert.Equal(4 * 150, Har.currentPoints);
		Vector3[] homes = Play.Ducks(1).Select(d => d.position).ToArray();
		foreach (string place in new[] { "Duck_place_1", "Duck_place_2", "Duck_place_3" })
			Assert.Contains(Play.Find(place).transform.position, homes);
		Assert.Contains("scene loaded: Men", Play.Do("tap 400 430"));
		Assert.Equal(5000, PlayerPrefs.GetFloat("L2Score"));
		Assert.Equal(3, PlayerPrefs.GetFloat("L2Star"));
		Assert.Equal(1, PlayerPrefs.GetFloat("levelOpened"));
		// With the language already chosen, two taps at 400,240 lead to the Duck house list. There
		// levelOpened 1 shows two level buttons plus level 1's three stars.
		string levels = Play.Do("wait 1", "tap 400 240", "tap 400 240");
		Assert.Equal(2, levels.Split("button DuckPic").Length - 1);
		Assert.Equal(3, levels.Split("texture StarPic").Length - 1);
	}

	[Fact]
	public void AStarIsTakenOnceByTheDuckThatPassesIt()
	{
		Play.Enter(1);
		string shown = Play.Do("key Space") + Play.WaitUntil(() => Har.ducksInPlase == 1);
		Assert.Equal(3, Har.CurLStar);
		foreach (string star in new[] { "Star_11", "Star_21", "Star_31" })
		{
			Assert.Single(shown.Split('\n'), line => line == "* destroyed " + star);
			Assert.Null(Play.Find(star));
		}
	}

	[Fact]
	public void StarHuntATakenStarAddsTenSecondsBringsTheNextAndTheEndKeepsTheBest()
	{
		Play.Enter(5);
		GameObject star = Play.Find("Star(Clone)");
		Play.AimAt(star.transform.position);
		Play.Do("key Space");
		int time = 0;
		// The clock is read before each frame, so once the star is taken the last reading is the
		// time just before the ten seconds were added.
		for (int i = 0; i < 1200 && Har.CurLStar == 0; i++)
		{
			time = Har.currentTime;
			Play.Do("wait 1");
		}
		Assert.Equal(1, Har.CurLStar);
		Assert.Equal(time + 10, Har.currentTime);
		Assert.True(star == null);
		Play.Do("wait 1");
		Vector3 next = Play.Find("Star(Clone)").transform.position;
		Assert.InRange(next.x, -7.7f, 50.1f);
		Assert.InRange(next.z, -1083.47f, -1054.9f);

		// Waits at most 40 more seconds for the hunt to end.
		Play.WaitUntil(() => Har.GameState == 1, 40);
		string end = Play.Do("wait 1");
		Assert.Contains("texture StarTecture 360,216 40x40", end);
		Assert.Contains("button \"x1\"", end);
		Assert.Contains("button \"Top Score!\"", end);
		Assert.Equal(1, PlayerPrefs.GetFloat("MaxLStar"));
		Assert.Null(Play.Find("SmallCam"));
		Assert.Contains("scene loaded: Men", Play.Do("tap 400 430"));
		Assert.Contains("button \"Best score:1\"", Play.Do("wait 1", "tap 400 240", "tap 400 380"));
	}

	[Fact]
	public void TheStarHuntClockStartsAtTwentyFallsEachSecondAndEndsTheHuntAtZero()
	{
		Assert.Contains("button \"20\" 560,53 200x48", Play.Enter(5));
		Assert.Contains("button \"19\" 560,53 200x48", Play.Do("wait 61"));
		int frames = 61;
		for (; frames < 1500 && Har.GameState == 0; frames++)
			Play.Do("wait 1");
		// Twenty seconds of 60 frames make 1200 frames; the range allows for the first wait and
		// rounding.
		Assert.InRange(frames, 1190, 1220);
		Assert.Equal(0, Har.currentTime);
		Assert.Equal(0, Har.CurLStar);
	}
}
