/*
 * Plays the scene "Duck" through Play's commands. It checks the aiming limits, the rhythm of seven
 * thrown pieces, reload costs, the bread's fall and the duck that comes for it, growth and scoring
 * in Free feeding, the play screen's layout and the moving scenery. Positions are compared with
 * where Scenes built the objects.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The play scene "Duck": aiming, throwing, bread, ducks, Free feeding, the play screen and the scenery.
public class PlayTests
{
	[Fact]
	public void ArrowsTurnThePlayerWithinItsBoundsAndEscapeGoesToTheMenu()
	{
		Play.Enter(0);
		Transform player = Play.Find("Player").transform;
		// At 5/12 degree a frame, D for 300 frames would turn 125 degrees, but the turn stops at
		// 80. A for 600 frames then stops at -80, which reads as 280. The tap at 200,420 held for
		// 24 frames turns 10 degrees right, to 290. W stops the tilt at -30 (330) and S stops it
		// at 45.
		Play.Do("key D 300");
		Assert.InRange(player.localEulerAngles.y, 79.5f, 80.5f);
		Play.Do("key A 600");
		Assert.InRange(player.localEulerAngles.y, 279.5f, 280.5f);
		Play.Do("tap 200 420 24");
		Assert.InRange(player.localEulerAngles.y, 289.5f, 290.5f);
		Play.Do("key W 200");
		Assert.InRange(player.localEulerAngles.x, 329.5f, 330.5f);
		Play.Do("key S 300");
		Assert.InRange(player.localEulerAngles.x, 44.5f, 45.5f);
		Assert.Contains("scene loaded: Men", Play.Do("key Escape"));
	}

	[Theory]
	[InlineData(0, 150)]
	[InlineData(2, 250)]
	[InlineData(5, 0)]
	public void SpaceThrowsTheSevenPiecesWithAPauseThenAReloadCosts(int level, int cost)
	{
		Play.Enter(level);
		Assert.Contains("made Bread(Clone) at", Play.Do("key Space"));
		Assert.Null(Play.Find("Nar_1"));
		// Space one frame after 59 waits throws nothing, while the next frame's Space throws, so a
		// pause follows each throw.
		Assert.DoesNotContain("made", Play.Do("wait 59", "key Space"));
		Assert.Contains("made Bread(Clone)", Play.Do("key Space"));
		for (int i = 3; i <= 7; i++)
			Assert.Contains("made Bread(Clone)", Play.Do("wait 60", "key Space"));
		Assert.Null(Play.Find("Nar_7"));
		// The Space after the seventh piece reloads: it makes nothing, takes the level's cost
		// (150, 250 or none) and brings back every piece marker.
		Play.Do("wait 60");
		int points = Har.currentPoints;
		Assert.DoesNotContain("made", Play.Do("key Space"));
		Assert.Equal(points - cost, Har.currentPoints);
		Assert.NotNull(Play.Find("Nar_1"));
		Assert.NotNull(Play.Find("Nar_7"));
		Assert.DoesNotContain("made", Play.Do("wait 59", "key Space"));
	}

	[Fact]
	public void BreadFloatsAndCallsTheNearestDuckAndTheSmallCamera()
	{
		Play.Enter(5);
		Play.Do("key D 12", "key Space");
		Transform bread = Play.Find("Bread(Clone)").transform;
		Transform[] ducks = Play.Ducks(5);
		Vector3[] before = ducks.Select(d => d.position).ToArray();
		Play.Do("wait 90");
		// After 90 frames the bread has stopped falling and rests near the water level of -9.5 set
		// by Scenes.
		Assert.True(((Rigidbody)bread.GetComponent(typeof(Rigidbody))).isKinematic);
		Assert.InRange(bread.position.y, -9.75f, -9.3f);
		Transform nearest = ducks.OrderBy(d => (d.position - bread.position).sqrMagnitude).First();
		// Turned 5 degrees right (12 frames), the throw lands nearest the Level_5 duck built at
		// 28,-1062. That duck must come more than a unit closer while the others stay put.
		Assert.Equal(new Vector3(28, -9, -1062), before[Array.IndexOf(ducks, nearest)]);
		Assert.True(Vector3.Distance(nearest.position, bread.position) < Vector3.Distance(before[Array.IndexOf(ducks, nearest)], bread.position) - 1);
		Assert.All(ducks.Where(d => d != nearest), d => Assert.Contains(d.position, before));
		Play.AssertLooksAt(nearest);
	}

	[Fact]
	public void DucksEatTheirBreadForPointsAndGrowAtThreeSixAndNine()
	{
		Play.Enter(0, seed: 4);
		Transform[] ducks = Play.Ducks(0);
		int[] eaten = new int[2];
		int reloads = 0;
		string shown = "";
		while (Har.duckIsBig == 0)
		{
			string thrown = Play.Do("key Space");
			if (!thrown.Contains("made"))
			{
				reloads++;
				Play.Do("wait 60");
				continue;
			}
			shown += Play.WaitUntil(() => Play.Find("Bread(Clone)") == null);
			int eater = Array.IndexOf(ducks, ducks.OrderBy(d => Vector3.Distance(d.position, new Vector3(20, -9.4f, -1065))).First());
			eaten[eater]++;
			// Integer division makes the size change every third bread: scale 1 after 0 to 2, 1.1
			// after 3, 1.21 after 6 and 1.331 after 9.
			Assert.Equal(Math.Pow(1.1, eaten[eater] / 3), ducks[eater].localScale.x, 3);
			Play.Do("wait 60");
		}
		Assert.Equal(9, eaten.Max());
		Assert.Equal("Untagged", ducks[Array.IndexOf(eaten, 9)].gameObject.tag);
		Assert.Equal("Duck", ducks[1 - Array.IndexOf(eaten, 9)].gameObject.tag);
		// Each eaten bread brings 50 points and each reload costs 150.
		Assert.Equal(50 * eaten.Sum() - 150 * reloads, Har.currentPoints);
		Assert.Contains("sound: Quack_", shown);
	}

	[Fact]
	public void DucksTurnAwayFromTheShoreAndFromTheHouseInFreeFeeding()
	{
		Play.Enter(0);
		Transform[] ducks = Play.Ducks(0);
		// Duck 0 is placed 2.5 units short of the north shore at z -1040, and duck 1 near the
		// house at 0,-1060. Both face north with BehavorRandom 0.
		ducks[0].position = new Vector3(20, -9, -1042.5f);
		ducks[1].position = new Vector3(0, -9, -1064.5f);
		foreach (Transform duck in ducks)
		{
			duck.localRotation = Quaternion.identity;
			((DuckBehavor)duck.GetComponent(typeof(DuckBehavor))).BehavorRandom = 0;
		}
		Play.Do("wait 1");
		Assert.All(ducks, d => Assert.NotEqual(0, d.localEulerAngles.y));
		Play.Do("wait 600");
		Assert.True(ducks[0].position.z < -1040);
		Assert.Equal(0, Har.ducksInPlase);
		Assert.All(ducks, d => Assert.Equal("Duck", d.gameObject.tag));
	}

	[Fact]
	public void FreeFeedingEndsWithTwoBigDucksAndOkKeepsTheBestScore()
	{
		Play.Enter(0);
		string shown = "";
		// Up to 80 rounds of a throw and five seconds, stopping once the clear message appears.
		for (int i = 0; i < 80 && !shown.Contains("Level clear!"); i++)
			shown = Play.Do("key Space", "wait 300");
		Assert.Contains("button \"Level clear!\"", shown);
		Assert.Contains("* banner shown", shown);
		Assert.Equal(2, Har.duckIsBig);
		int points = Har.currentPoints;
		Assert.Contains("scene loaded: Men", Play.Do("tap 400 430"));
		Assert.Equal(points, PlayerPrefs.GetFloat("L1Score"));
		Assert.Contains("button \"Best score:" + points + "\"", Play.Do("wait 1", "tap 400 240", "tap 400 150"));
	}

	[Fact]
	public void ThePlayScreenShowsThePointsAndItsButtonTurnsTheSmallCameraOffAndOn()
	{
		string shown = Play.Enter(0);
		Assert.Contains("button \"0\" 560,5 200x48", shown);
		Assert.Contains("texture TButtonIn 0,0 283x283", shown);
		Camera camera = (Camera)Play.Find("SmallCam").GetComponent(typeof(Camera));
		Assert.Equal("8,206 264x264", camera.pixelRect.ToString());
		Play.AssertLooksAt(Play.Find("CamTag1").transform);
		// The tap at 100,100 falls inside the 283x283 button at the top left, so two taps turn the
		// camera off and then on again.
		Assert.DoesNotContain("TButtonIn", Play.Do("tap 100 100", "wait 1"));
		Assert.False(camera.enabled);
		Assert.Contains("TButtonIn", Play.Do("tap 100 100", "wait 1"));
		Assert.True(camera.enabled);
	}

	[Fact]
	public void TheSkyTheStarsAndTheWaterMove()
	{
		Play.Enter(1);
		Transform clouds = Play.Find("Clouds").transform;
		Transform star = Play.Find("Star_11").transform;
		float cloudsBefore = clouds.localEulerAngles.z;
		float starBefore = star.localEulerAngles.z;
		Play.Do("wait 10");
		Assert.Equal(cloudsBefore + 0.1f, clouds.localEulerAngles.z, 3);
		Assert.Equal(starBefore + 3f, star.localEulerAngles.z, 3);
		Material water = Play.Find("Water").renderer.material;
		// The expected offset is computed from Time.time after the frames, so it matches whatever
		// frame count the game has reached.
		float offset = Mathf.PingPong(Time.time * 0.7f, 100) * 0.15f;
		Assert.Equal(offset, water.mainTextureOffset.x, 4);
		Assert.Equal(offset, water.GetTextureOffset("_BumpMap").y, 4);
		Assert.Equal(3, water.mainTextureScale.x);
	}
}
