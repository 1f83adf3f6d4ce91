// Does Unity's part for the game's scripts: loads the scenes and turns typed commands into clicks, keys, aim and time.
using System;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using UnityEngine;

/// <summary>
/// Drives one session: the constructor loads the main menu, and Do runs typed commands, advancing
/// simulated frames through Wait after clicks, keys and waits.
/// </summary>
public class Game
{
	/// <summary>
	/// Seconds per simulated step; Wait turns a duration into whole steps of this size, so 0.5 s is
	/// 15 frames.
	/// </summary>
	public const float frame = 1f / 30;
	readonly bool paced;

	public Game(bool paced)
	{
		this.paced = paced;
		Engine.Reset();
		Scenes.Register();
		// Load names a scene that Register has just added; the Wait after it runs one frame before
		// any command is read.
		Engine.Load("mainMenu");
		Wait(frame);
	}

	public void Do(string command)
	{
		// Splits into at most two parts, so the argument keeps its inner spaces: "click Main
		// Camera" gives "click" and "Main Camera".
		string[] words = command.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		string argument = words.Length > 1 ? words[1].Trim() : "";
		switch (words.Length > 0 ? words[0] : "")
		{
			case "click":
				GameObject button = GameObject.Find(argument);
				if (button == null) { Console.WriteLine("No active object " + argument); return; }
				Engine.Click(button);
				Wait(frame);
				break;
			case "key":
				if (!Enum.TryParse(argument, true, out KeyCode key)) { Console.WriteLine("No key " + argument); return; }
				Engine.Press(key);
				Wait(frame * 2);
				break;
			case "aim":
				GameObject target = GameObject.Find(argument);
				if (target == null) { Console.WriteLine("No active object " + argument); return; }
				// Only turns the camera; no frame runs until a later command advances time.
				Camera.main.transform.LookAt(target.transform.position);
				break;
			case "wait":
				// Invariant culture means the decimal is always a dot, as in 0.5; a non-number
				// makes float.Parse throw out of Do.
				Wait(float.Parse(argument, CultureInfo.InvariantCulture));
				break;
			case "look":
				Console.WriteLine("scene " + Application.loadedLevelName);
				foreach (GameObject root in Engine.roots) Look(root.transform, "");
				break;
			case "prefs":
				foreach (var pref in PlayerPrefs.All) Console.WriteLine(pref.Key + " = " + pref.Value);
				break;
			case "":
				break;
			default:
				Console.WriteLine("Commands: click NAME, key NAME, aim NAME, wait SECONDS, look, prefs, quit");
				break;
		}
	}

	public void Wait(float seconds)
	{
		Stopwatch clock = Stopwatch.StartNew();
		// Runs max(1, round(seconds / frame)) frames, ending early if the engine is quitting: 0
		// gives 1 frame, 0.1 s gives 3.
		for (int i = 1; i <= Math.Max(1, (int)Math.Round(seconds / frame)) && !Engine.quitting; i++)
		{
			Engine.Frame(frame);
			// Milliseconds until frame i is due in real time: at i = 3, 100 ms due with 60 elapsed
			// sleeps 40; when behind, nothing sleeps and no frame is dropped.
			int ahead = (int)(i * frame * 1000 - clock.ElapsedMilliseconds);
			if (paced && ahead > 0) Thread.Sleep(ahead);
		}
	}

	static void Look(Transform t, string indent)
	{
		if (!t.gameObject.activeSelf) return;
		string line = indent + t.name;
		UILabel label = t.GetComponent<UILabel>();
		if (label) line += " \"" + label.text + "\"";
		UnityEngine.UI.Text text = t.GetComponent<UnityEngine.UI.Text>();
		if (text) line += " \"" + text.text + "\"";
		UISprite sprite = t.GetComponent<UISprite>();
		if (sprite) line += " [sprite " + sprite.spriteName + " fill " + sprite.fillAmount.ToString("0.00", CultureInfo.InvariantCulture) + "]";
		if (Engine.Disabled(t.gameObject)) line += " (disabled)";
		Console.WriteLine(line);
		foreach (Transform child in t) Look(child, indent + "  ");
	}
}

class Program
{
	static void Main()
	{
		Game game = new Game(true);
		string command;
		// Ends on end of input, a line reading quit, or the engine quitting.
		while (!Engine.quitting && (command = Console.ReadLine()) != null && command.Trim() != "quit")
			game.Do(command);
	}
}
