// The engine's host part: starts the game at "Men", runs the frames and takes typed commands.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Game
{
	public const string Help = "commands: tap X Y [N] (a touch at X,Y from the top left, held N frames) | key NAME [N] (Space, W, A, S, D, Escape) | wait N";

	// Loads "Men", runs its first frame and tells what it shows.
	public static string Start()
	{
		Scenes.Register();
		Engine.quit = false;
		Engine.LoadScene("Men");
		Engine.Frame();
		return Report();
	}

	// Runs one typed command and tells what the last frame drew and what happened meanwhile.
	public static string Do(string command)
	{
		string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try
		{
			switch (words.FirstOrDefault())
			{
				case "tap":
					Vector2 point = new Vector2(Number(words[1]), Number(words[2]));
					Run(Count(words, 3), first =>
					{
						Input.touches.Add(new Touch { position = new Vector2(point.x, Screen.height - point.y) });
						if (first)
							GUI.click = point;
					});
					break;
				case "key":
					KeyCode key = Enum.Parse<KeyCode>(words[1], true);
					Run(Count(words, 2), first => Input.keys.Add(key));
					break;
				case "wait":
					Run(Count(words, 1), first => { });
					break;
				default:
					return Help + "\n";
			}
		}
		catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
		{
			return Help + "\n";
		}
		return Report();
	}

	static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

	static int Count(string[] words, int index) => words.Length > index ? int.Parse(words[index]) : 1;

	static void Run(int frames, Action<bool> input)
	{
		for (int i = 0; i < frames && !Engine.quit; i++)
		{
			input(i == 0);
			Engine.Frame();
			Input.keys.Clear();
			Input.touches.Clear();
		}
	}

	static string Report()
	{
		string report = string.Concat(Engine.log.Select(line => "* " + line + "\n")) + string.Concat(GUI.drawn.Select(line => "  " + line + "\n"));
		Engine.log.Clear();
		return report;
	}
}
