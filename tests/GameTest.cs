using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays a fresh game from the main menu through the example's scenes, and fails on any exception a script raised.
public abstract class GameTest : IDisposable
{
	protected readonly Game game = new Game(false);

	protected void Do(params string[] commands)
	{
		foreach (string command in commands) game.Do(command);
	}

	protected static T Get<T>(string name) where T : class { return GameObject.Find(name).GetComponent<T>(); }
	protected static bool Shown(string name) { return GameObject.Find(name) != null; }
	protected static string Label(string name) { return Get<UILabel>(name).text; }
	protected static string[] Log() { lock (Engine.log) return Engine.log.ToArray(); }
	protected static bool Logged(string line) { return Log().Contains(line); }
	protected static bool LoggedStart(string start) { return Log().Any(l => l.StartsWith(start)); }

	// Runs frames until done, for what waits on the Parse server.
	protected void Until(Func<bool> done)
	{
		for (int i = 0; i < 500 && !done(); i++) { game.Wait(Game.frame); System.Threading.Thread.Sleep(20); }
		Assert.True(done());
	}

	protected static bool ParseAnswered() { return LoggedStart("Home Screen : "); }

	// From the main menu into a mode's level with that many levels cleared, at its briefing.
	protected void Briefing(string modeBtn, int cleared)
	{
		PlayerPrefs.SetInt(modeBtn == "wantedBtn" ? "wantedCleared" : "campaignsCleared", cleared);
		Do("click playBtn", "click " + modeBtn, "wait 1");
	}

	protected void Play(string modeBtn, int cleared)
	{
		Briefing(modeBtn, cleared);
		Do("click playLevel");
	}

	public virtual void Dispose()
	{
		Assert.Empty(Engine.exceptions.Select(e => e.ToString()));
	}
}
