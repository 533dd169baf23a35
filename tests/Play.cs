// Test helpers: load the example's scenes and play them with the stand-in's pointer and frames.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
	public static readonly List<string> Log = new List<string>();

	public static void Load(string scene)
	{
		Scenes.Register();
		Host.Reset();
		Log.Clear();
		Host.log = Record;
		Random.seed = 7;
		GestureHandler.tapCount = 0;
		GestureHandler.gestureState = GestureState.None;
		Application.LoadLevel(scene);
		Host.Step(Program.Frame);
		Host.Step(Program.Frame);
	}

	// A script's exception or a message with no receiver fails the test.
	static void Record(string line)
	{
		Log.Add(line);
		Assert.False(line.StartsWith("Error:"), line);
	}

	// A level with none of its generated blocks, for tests that place their own.
	public static void LoadEmptyLevel()
	{
		Load("Dublin");
		foreach (GameObject go in Host.Objects.Where(g => g.tag == "Enemy" || g.tag.Contains("Building") || g.tag == "PowerLines" || g.name.StartsWith("Jet")))
			Object.Destroy(go);
		Host.Step(Program.Frame);
	}

	// Places the item of one of the level's blocks (LevelGenerator order) at x.
	public static GameObject Spawn(int block, float x)
	{
		GameObject prefab = GameObject.Find("LevelGenerator").GetComponent<LevelGenerator>().blocks[block];
		GameObject copy = (GameObject)Object.Instantiate(prefab, new Vector3(x - 8, 0, 0), Quaternion.identity);
		return copy.transform.FindChild(prefab.name.Replace(" Block", "")).gameObject;
	}

	public static GameObject Player { get { return GameObject.Find("Player"); } }
	public static HealthAndShield PlayerHealth { get { return Player.GetComponent<HealthAndShield>(); } }

	// A named button ("Quit") pressed for one frame.
	public static void Button(string name)
	{
		Host.PressButton(name);
		Host.Step(Program.Frame);
	}

	public static void Wait(float seconds)
	{
		for (float t = 0; t < seconds - Program.Frame / 2; t += Program.Frame) Host.Step(Program.Frame);
	}

	public static void Click(Vector2 p)
	{
		Host.Press(p);
		Host.Step(Program.Frame);
		Host.Release();
		Host.Step(Program.Frame);
	}

	public static void Tap(GameObject go) { Click(ScreenPoint(go)); }
	public static Vector2 ScreenPoint(GameObject go) { return Camera.main.WorldToScreenPoint(go.transform.position); }

	public static Vector2 ScreenPointOf(string guiName)
	{
		Rect r = GameObject.Find(guiName).GetComponent<GUIElement>().pixelRect;
		return new Vector2(r.x + r.width / 2, r.y + r.height / 2);
	}

	public static void ClickText(string guiName) { Click(ScreenPointOf(guiName)); }

	// Clicks near the top-left corner of the button OnGUI drew last frame with that text, and runs
	// the frame after, whose GUI shows the result.
	public static void ClickButton(string text)
	{
		Rect r = Host.gui.Last(g => g.kind == "Button" && g.text == text).rect;
		Click(new Vector2(r.x + 5, Screen.height - r.y - 5));
		Host.Step(Program.Frame);
	}

	public static bool Drew(string text) { return Host.gui.Any(g => g.text == text); }
	public static T Find<T>(string name) where T : class { return GameObject.Find(name).GetComponent<T>(); }
	public static int Count(string name) { return Host.Objects.Count(g => g.name == name); }

	public static GameObject WaitFor(string name, float seconds = 10)
	{
		for (float t = 0; t < seconds && GameObject.Find(name) == null; t += Program.Frame) Host.Step(Program.Frame);
		Assert.NotNull(GameObject.Find(name));
		return GameObject.Find(name);
	}
}
