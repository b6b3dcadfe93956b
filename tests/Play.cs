using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as host/ does, and drives it with the typed commands.
static class Play
{
	/// <summary>
	/// Kept across starts so that a restart opens the same file.
	/// </summary>
	public static string Prefs;

	// What a new process would have: the game's static fields as initialised, a PlayerPrefs file of its own
	// (the same one for a restart), a seeded Random; then the start.
	public static string Start(int seed = 1, bool restart = false, Action prefs = null)
	{
		// Static fields that are neither const nor readonly go back to their defaults, and the
		// static constructor then runs again. BannerView is added because it is outside Har's
		// assembly.
		foreach (Type type in typeof(Har).Assembly.GetTypes().Append(typeof(BannerView)))
		{
			foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(f => !f.IsLiteral && !f.IsInitOnly))
				field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
			type.TypeInitializer?.Invoke(null, null);
		}
		// So that what Start returns comes from this start only.
		Engine.log.Clear();
		if (!restart)
			Prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
		PlayerPrefs.path = Prefs;
		// The prefs are written before Game.Start, so the game reads them as it starts.
		prefs?.Invoke();
		UnityEngine.Random.InitState(seed);
		return Game.Start();
	}

	public static string Do(params string[] commands) => string.Concat(commands.Select(Game.Do));

	// From a first start with English chosen, through the menu into a level (1 to 4 opened as needed).
	public static string Enter(int level, int seed = 1, Action prefs = null)
	{
		Start(seed, prefs: () =>
		{
			// This opens exactly the entered level; levels 0 and 5 need none opened, so the value
			// is 0.
			PlayerPrefs.SetFloat("levelOpened", Math.Max(level - 1, 0));
			prefs?.Invoke();
		});
		// English, then Play.
		Do("tap 400 150", "tap 400 240");
		// The taps are indexed by level: Free feeding, levels 1 to 4, then Star Hunt.
		string[] choice = { "tap 400 150", "tap 50 150", "tap 50 350", "tap 300 150", "tap 300 350", "tap 400 380" };
		if (level >= 1 && level <= 4)
			Do("tap 400 240");
		Do(choice[level], "tap 400 430");
		return Do("wait 1");
	}

	public static GameObject Find(string name) => GameObject.Find(name);

	public static Transform[] Ducks(int level)
	{
		Transform parent = Find("Level_" + level).transform;
		// Only direct children named "Duck" count.
		return Engine.objects.Where(o => o.transform.parent == parent && o.name == "Duck").Select(o => o.transform).ToArray();
	}

	// The small camera looks at a point one unit above the target.
	public static void AssertLooksAt(Transform target)
	{
		Transform camera = Find("SmallCam").transform;
		Vector3 to = target.position + new Vector3(0, 1, 0) - camera.position;
		// Both directions are unit length, so 0.05 is a small angle.
		Assert.InRange(Vector3.Distance(camera.TransformDirection(Vector3.forward), to * (1 / to.magnitude)), 0, 0.05f);
	}

	// Waits, a second at a time, until the condition holds (at most the given seconds); what was shown meanwhile.
	public static string WaitUntil(Func<bool> condition, int seconds = 60)
	{
		string shown = "";
		for (int i = 0; i < seconds && !condition(); i++)
			shown += Game.Do("wait 60");
		Assert.True(condition(), "not reached in " + seconds + " s");
		return shown;
	}

	// Turns and tilts the player (5/12 degree a frame) so that a throw comes down on the water at the point.
	public static void AimAt(Vector3 point)
	{
		Transform player = Find("Player").transform;
		Vector3 from = player.position;
		double yaw = Math.Atan2(point.x - from.x, point.z - from.z) * Mathf.Rad2Deg;
		double distance = Math.Sqrt(Math.Pow(point.x - from.x, 2) + Math.Pow(point.z - from.z, 2));
		double height = from.y + 9.5;
		// Tilts from -72 to 107 steps of 5/12 degree, that is -30° to about 44.6°. For each, the
		// flight time is taken for speed 30 from 9.5 above the player under g = 9.81, and the tilt
		// whose horizontal reach misses the distance least is kept.
		double tilt = Enumerable.Range(-72, 180).Select(up => up * 5.0 / 12).OrderBy(up =>
		{
			double a = up * Mathf.Deg2Rad;
			double time = (30 * Math.Sin(a) + Math.Sqrt(900 * Math.Pow(Math.Sin(a), 2) + 2 * 9.81 * height)) / 9.81;
			return Math.Abs(30 * Math.Cos(a) * time - distance);
		}).First();
		// Angles are mapped into -180..180 first. Degrees × 12/5 gives frames, so 10° is 24
		// frames.
		int turn = (int)Math.Round((yaw - Signed(player.localEulerAngles.y)) * 12 / 5);
		// Tilting up lowers the x angle, so the current x is added.
		int lift = (int)Math.Round((tilt + Signed(player.localEulerAngles.x)) * 12 / 5);
		if (turn != 0)
			Do((turn > 0 ? "key D " : "key A ") + Math.Abs(turn));
		if (lift != 0)
			Do((lift > 0 ? "key W " : "key S ") + Math.Abs(lift));
	}

	static double Signed(float degrees) => degrees > 180 ? degrees - 360 : degrees;
}
