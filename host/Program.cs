// The start: `dotnet run --project host`, then typed commands (see Game.Help). ANGRY_DUCK_PREFS sets the PlayerPrefs file.
using System;
using UnityEngine;

string prefs = Environment.GetEnvironmentVariable("ANGRY_DUCK_PREFS");
if (!string.IsNullOrEmpty(prefs))
	PlayerPrefs.path = prefs;
Console.WriteLine(Game.Help);
Console.Write(Game.Start());
string line;
while (!Engine.quit && (line = Console.ReadLine()) != null)
	Console.Write(Game.Do(line));
