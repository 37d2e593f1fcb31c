using System;
using System.Globalization;
using System.Linq;
using Rewired;
using UnityEngine;

/// <summary>
/// The start: does the engine's part for the title scene. Reads commands from standard input, one a
/// line (right, left, stop, jump, use, click X Y, wait S, quit), and prints after each one where toby
/// is, which menu objects are active and the loaded level.
/// </summary>
public static class Program
{
	static readonly string[] menuObjects = { "Logo", "LogoAndButton", "startOverButton", "GUI_LevelMenu" };

	public static void Main()
	{
		TitleScene.Build();
		EngineHost.Tick();
		Player pad = ReInput.players.GetPlayer(0);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			switch (words[0])
			{
				case "quit": return;
				case "right": pad.SetAxis("Move Horizontal", 1); break;
				case "left": pad.SetAxis("Move Horizontal", -1); break;
				case "stop": pad.SetAxis("Move Horizontal", 0); break;
				case "jump": pad.PressButton("Jump"); break;
				case "use": pad.PressButton("Use"); break;
				case "click": Input.Click(new Vector2(Number(words[1]), Number(words[2]))); break;
				case "wait": EngineHost.Run(Number(words[1])); break;
				default: Console.WriteLine("unknown command: " + words[0]); continue;
			}
			if (words[0] != "wait") EngineHost.Tick();
			Report();
		}
	}

	static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

	static void Report()
	{
		GameObject toby = GameObject.Find("toby");
		string position = toby != null ? toby.transform.position.ToString() : "gone";
		var active = menuObjects.Where(name => GameObject.Find(name) != null);
		Console.WriteLine("toby " + position + " | active: " + string.Join(", ", active) + " | level: " + Application.loadedLevelName);
	}
}
