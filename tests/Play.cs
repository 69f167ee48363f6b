// Drives the game as a player would: the host's scenes and typed commands, frame by frame, from cleared PlayerPrefs.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play
{
	protected readonly StringWriter log = new StringWriter();
	protected Main_Flow flow;
	protected Obj_DropHandle drop;

	protected Play()
	{
		Console.SetOut(log);
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		Scenes.Register();
		Player.Load("Main");
		Run("wait 1");
	}

	protected static void Run(params string[] commands)
	{
		foreach (string command in commands) Program.Run(command);
	}

	/// <summary>Clicks the middle of the button drawn last frame with this style.</summary>
	protected static void Press(string style)
	{
		Rect r = GUI.drawn.Last(e => e.name == style).rect;
		Run($"click {r.x + r.width / 2} {r.y + r.height / 2}");
	}

	protected static bool Shows(string name, string text = "") { return GUI.drawn.Any(e => e.name == name && e.text == text); }

	protected static GameObject[] Named(string name) { return Player.Live().Where(o => o.name == name).ToArray(); }

	protected static void Until(Func<bool> done)
	{
		for (int i = 0; i < 600 && !done(); i++) Player.Frame();
		Assert.True(done());
	}

	/// <summary>Plays from the menu with pieces of the first colours only, and waits for the first piece.</summary>
	protected void StartGame(int colours = 4)
	{
		Press("PlayButton");
		flow = (Main_Flow)GameObject.Find("MainFlow").GetComponent(typeof(Main_Flow));
		drop = (Obj_DropHandle)GameObject.Find("TouchArea").GetComponent(typeof(Obj_DropHandle));
		drop.rand_limit = colours;
		Run("wait 1.1");
	}

	/// <summary>Waits for the next piece, drags it from the middle to the pixel column and lets go.</summary>
	protected void Drop(int x)
	{
		Until(() => drop.touch && drop.obj.transform.position.y == 5.5f);
		Run("down 400 700", $"move {x} 700", "up");
	}
}
