// The engine's host part: builds the objects of the scenes "Men" and "Duck" in code, as Unity would load them
// from the scene files (which are not here). Textures are blank. Only what the scripts find by name or take in
// their public fields is built, placed so that every level can be played with typed commands.
using System;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	// The pond's water level; the player stands on the south shore and throws north (+z).
	const float Water = -9.5f;
	const float DuckY = -9f;
	const float PlayerY = -2.8f;
	const float ShoreZ = -1100f;
	const float HouseZ = -1060f;
	const float DuckRowZ = -1072f;

	// Where the duck house stands in levels 1 to 4 (level 1 uses its own place, the others InGame's places).
	static readonly float[] HouseX = { 0, 15, 30, 45 };

	public static void Register()
	{
		Engine.scenes["Men"] = BuildMen;
		Engine.scenes["Duck"] = BuildDuck;
	}

	static void BuildMen()
	{
		Make("Har", 0, 0, 0, null, typeof(Har));
		Make("Men", 0, 0, 0, null, typeof(Men));
		MakeQuack();
	}

	static void BuildDuck()
	{
		Make("Har", 0, 0, 0, null, typeof(Har));
		InGame inGame = (InGame)Make("InGame", 0, 0, 0, null, typeof(InGame)).GetComponent(typeof(InGame));
		inGame.StarO = Prefab("Star", typeof(Star));
		GameObject player = Make("Player", 20, PlayerY, ShoreZ, null, typeof(ArrowsJS), typeof(Throw));
		Throw thrower = (Throw)player.GetComponent(typeof(Throw));
		thrower.ItemToThrow = (Rigidbody)Prefab("Bread", typeof(Rigidbody), typeof(SwimmigBread)).GetComponent(typeof(Rigidbody));
		MakeQuack();
		Make("SmallCam", 20, 0, -1090, null, typeof(Camera), typeof(SmallCamera));
		for (int i = 1; i <= 7; i++)
			Make("Nar_" + i, 0, 0, 0, null);

		GameObject house = Make("Duck_house", HouseX[0], DuckY, HouseZ, null, typeof(Collider));
		((Collider)house.GetComponent(typeof(Collider))).size = new Vector3(4, 4, 4);
		for (int i = 1; i <= 3; i++)
			Make("Duck_place_" + i, i - 2, 0, 0, house.transform);
		Make("Duck_house_place", HouseX[1], DuckY, HouseZ, null);
		Make("Duck_house_place_1", HouseX[2], DuckY, HouseZ, null);
		Make("Duck_house_place_2", HouseX[3], DuckY, HouseZ, null);

		Transform level0 = Make("Level_0", 0, 0, 0, null).transform;
		MakeDuck(14, -1065, level0);
		MakeDuck(27, -1065, level0);
		Make("CamTag1", 20, DuckY, -1065, null);
		for (int n = 1; n <= 4; n++)
		{
			float x = HouseX[n - 1];
			Transform level = Make("Level_" + n, 0, 0, 0, null).transform;
			foreach (float dx in new float[] { -6, -2, 2, 6 })
				MakeDuck(x + dx, DuckRowZ, level);
			Make("Star_1" + n, x - 1, DuckY, -1069, level, typeof(Star));
			Make("Star_2" + n, x + 1, DuckY, -1069, level, typeof(Star));
			Make("Star_3" + n, x, DuckY, -1066, level, typeof(Star));
			Make("Lvl" + n + "Player", x, PlayerY, ShoreZ, null);
			Make("CamTag" + (n + 1), x, DuckY, -1066, null);
		}
		Transform level5 = Make("Level_5", 0, 0, 0, null).transform;
		foreach (float x in new float[] { 5, 20, 35 })
			MakeDuck(x, -1075, level5);
		foreach (float x in new float[] { 12, 28, 44 })
			MakeDuck(x, -1062, level5);
		Make("Lvl5Player", 20, PlayerY, ShoreZ, null);
		Make("CamTag6", 20, DuckY, -1068, null);

		// The shore around the pond: x -20..60, z -1093..-1040.
		MakeTerrain(20, -1100, 100, 14);
		MakeTerrain(20, -1035, 100, 10);
		MakeTerrain(-25, -1067, 10, 80);
		MakeTerrain(65, -1067, 10, 80);
		GameObject sky = Make("Sky", 0, 100, 0, null, typeof(Sky));
		Make("Clouds", 0, 0, 0, sky.transform);
		Make("Water", 20, Water, -1067, null, typeof(Renderer), typeof(WaterMovement));
	}

	static void MakeQuack()
	{
		Make("Quack", 0, 0, 0, null, typeof(Quack));
		Make("Quack_1", 0, 0, 0, null, typeof(AudioSource));
		Make("Quack_2", 0, 0, 0, null, typeof(AudioSource));
	}

	static void MakeDuck(float x, float z, Transform level)
	{
		Make("Duck", x, DuckY, z, level, typeof(Animator), typeof(DuckBehavor)).tag = "Duck";
	}

	static void MakeTerrain(float x, float z, float width, float depth)
	{
		GameObject terrain = Make("Terrain", x, DuckY, z, null, typeof(Collider));
		((Collider)terrain.GetComponent(typeof(Collider))).size = new Vector3(width, 10, depth);
	}

	// A prefab is kept out of the scene; Instantiate makes its copies.
	static GameObject Prefab(string name, params Type[] components)
	{
		GameObject prefab = Make(name, 0, 0, 0, null, components);
		Engine.objects.Remove(prefab);
		return prefab;
	}

	// The object at a local position under its parent; the scripts' GUIStyle and Texture2D fields get blank ones.
	static GameObject Make(string name, float x, float y, float z, Transform parent, params Type[] components)
	{
		GameObject o = new GameObject(name);
		o.transform.SetParent(parent, false);
		o.transform.localPosition = new Vector3(x, y, z);
		foreach (Type type in components)
		{
			Component component = o.AddComponent(type);
			foreach (FieldInfo field in type.GetFields())
			{
				if (field.FieldType == typeof(GUIStyle))
					field.SetValue(component, new GUIStyle());
				if (field.FieldType == typeof(Texture2D))
					field.SetValue(component, new Texture2D { name = field.Name });
			}
		}
		return o;
	}
}
