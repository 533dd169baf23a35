// The start: does the host's part of the engine. It registers the scenes, loads Menu and runs
// frames of 1/30 s with the player's input, read from standard input one command a line:
//   click X Y | press X Y | move X Y | release   the pointer (screen pixels, origin bottom-left)
//   key NAME                                      a button or key for one frame (Quit, Escape)
//   pause                                         the app is paused
//   wait S                                        run S seconds
//   show                                          print the screen as text
// It ends at the end of input or when the game quits.
using System;
using UnityEngine;

public static class Program
{
	public const float Frame = 1f / 30f;
	static string lastLine;
	static int repeats;

	public static int Main()
	{
		Scenes.Register();
		Host.log = Print;
		Application.LoadLevel("Menu");
		Host.Step(Frame);
		string line;
		while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length > 0 && !Run(words)) Console.WriteLine("? click X Y, press X Y, move X Y, release, key NAME, pause, wait S, show");
		}
		Flush();
		return 0;
	}

	static bool Run(string[] words)
	{
		float x = 0, y = 0;
		bool point = words.Length == 3 && float.TryParse(words[1], out x) && float.TryParse(words[2], out y);
		switch (words[0])
		{
			case "click" when point: Host.Press(new Vector2(x, y)); Host.Step(Frame); Host.Release(); break;
			case "press" when point: Host.Press(new Vector2(x, y)); break;
			case "move" when point: Host.Move(new Vector2(x, y)); break;
			case "release": Host.Release(); break;
			case "key" when words.Length == 2:
				if (Enum.TryParse(words[1], out KeyCode key)) Host.PressKey(key);
				else Host.PressButton(words[1]);
				break;
			case "pause": Host.PauseApplication(); break;
			case "wait" when words.Length == 2 && float.TryParse(words[1], out float seconds):
				for (float t = 0; t < seconds - Frame / 2 && !Host.QuitRequested; t += Frame) Host.Step(Frame);
				return true;
			case "show": Show(); return true;
			default: return false;
		}
		Host.Step(Frame);
		return true;
	}

	static void Show()
	{
		Flush();
		Console.WriteLine("Scene " + Application.loadedLevelName + ", time " + Time.time.ToString("F1") + " s");
		Camera camera = Camera.main;
		foreach (GameObject go in Host.Objects)
		{
			GUITexture texture = go.GetComponent<GUITexture>();
			GUIText text = go.GetComponent<GUIText>();
			if (texture != null && texture.enabled)
				Console.WriteLine("  GUITexture " + go.name + " " + texture.pixelRect + (texture.texture ? " " + texture.texture.name : ""));
			else if (text != null && text.enabled)
				Console.WriteLine("  GUIText " + go.name + " " + text.pixelRect + " \"" + text.text + "\"");
			else if (camera != null && (go.GetComponent<Renderer>() != null || go.GetComponent<Collider2D>() != null))
			{
				Vector3 p = camera.WorldToScreenPoint(go.transform.position);
				Console.WriteLine("  " + go.name + " at (" + p.x.ToString("F0") + ", " + p.y.ToString("F0") + ")");
			}
		}
		foreach (GUIRecord record in Host.gui) Console.WriteLine("  GUI " + record);
	}

	// Log lines as they happen; a line repeated frame after frame is counted, not reprinted.
	static void Print(string line)
	{
		if (line == lastLine) { repeats++; return; }
		Flush();
		Console.WriteLine(line);
		lastLine = line;
	}

	static void Flush()
	{
		if (repeats > 0) Console.WriteLine("  (repeated " + repeats + " more times)");
		repeats = 0;
		lastLine = null;
	}
}
