// The start: does the Unity player's part. It loads the scene Main and reads typed commands in place of a touch
// screen and a display, printing what the game logs as it happens.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		Player.Load("Main");
		string line;
		while ((line = Console.ReadLine()) != null) Run(line);
	}

	/// <summary>Runs one command: wait S, click X Y, down X Y, move X Y, up, key Escape or screen (pixels from the top left).</summary>
	public static void Run(string command)
	{
		string[] word = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float x = word.Length > 2 ? float.Parse(word[1], CultureInfo.InvariantCulture) : 0;
		float y = word.Length > 2 ? float.Parse(word[2], CultureInfo.InvariantCulture) : 0;
		switch (word.Length > 0 ? word[0] : "")
		{
		case "wait":
			for (int i = (int)Math.Round(float.Parse(word[1], CultureInfo.InvariantCulture) * 60); i > 0; i--) Player.Frame();
			break;
		case "click":
			Run("down " + word[1] + " " + word[2]);
			Run("up");
			break;
		case "down":
			Input.Press(x, y);
			Player.Frame();
			break;
		case "move":
			Input.Move(x, y);
			Player.Frame();
			break;
		case "up":
			Input.Release();
			Player.Frame();
			break;
		case "key":
			Input.ReleaseKey(Enum.Parse<KeyCode>(word[1]));
			Player.Frame();
			break;
		case "screen":
			foreach (var element in GUI.drawn) Console.WriteLine($"{element.kind} {element.name} \"{element.text}\" {element.rect}");
			foreach (GameObject o in Player.Live())
				if (o.renderer != null) Console.WriteLine($"{o.name} {o.tag} {o.transform.position} {o.renderer.material.mainTexture?.name}");
			break;
		default:
			Console.WriteLine("commands: wait S, click X Y, down X Y, move X Y, up, key Escape, screen");
			break;
		}
	}
}
