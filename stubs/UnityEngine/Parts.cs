// Stand-in for the Unity engine: camera, animator, renderers, blank assets, audio and the GUI.
// Nothing is drawn or played: what the scripts set is kept for the host to read.
using System.Collections.Generic;

namespace UnityEngine
{
	// Orthographic, centred on its position.
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main
		{
			get
			{
				foreach (GameObject go in Host.Objects)
					if (go.tag == "MainCamera" && go.GetComponent<Camera>() is Camera c && c.enabled) return c;
				return null;
			}
		}

		float HalfWidth { get { return orthographicSize * Screen.width / Screen.height; } }

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x / Screen.width * 2 - 1) * HalfWidth, c.y + (p.y / Screen.height * 2 - 1) * orthographicSize, c.z + p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			Vector3 c = transform.position;
			return new Vector3(((w.x - c.x) / HalfWidth + 1) / 2 * Screen.width, ((w.y - c.y) / orthographicSize + 1) / 2 * Screen.height, w.z - c.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			return ScreenToWorldPoint(new Vector3(v.x * Screen.width, v.y * Screen.height, v.z));
		}
	}

	public class RuntimeAnimatorController : Object { }

	public struct AnimatorStateInfo
	{
		readonly string state;
		public float length { get; }
		internal AnimatorStateInfo(string state, float length) { this.state = state; this.length = length; }
		public bool IsName(string name) { return state == name; }
	}

	// Keeps bools; a trigger makes its state current until the state's length has passed.
	public class Animator : Behaviour
	{
		public RuntimeAnimatorController runtimeAnimatorController;
		public float speed = 1;
		public string defaultState = "Idle";
		public Dictionary<string, float> stateLengths = new Dictionary<string, float>();
		Dictionary<string, bool> bools = new Dictionary<string, bool>();
		string state;
		float stateTime;

		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { return bools.TryGetValue(name, out bool v) && v; }
		/// <summary>
		/// Here a trigger makes the named state current at once, unlike Unity, where SetTrigger
		/// only sets a parameter and the controller's transitions decide the state.
		/// </summary>
		public void SetTrigger(string name) { state = name; stateTime = 0; }
		public string currentState { get { return state ?? defaultState; } }

		/// <summary>
		/// The layer argument is ignored in this stub, unlike Unity, which reports the state of the
		/// given layer.
		/// </summary>
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer)
		{
			return new AnimatorStateInfo(currentState, Length(currentState));
		}

		float Length(string name) { return stateLengths.TryGetValue(name, out float l) ? l : 1f; }

		internal void Advance(float dt)
		{
			if (state == null) return;
			stateTime += dt * speed;
			if (stateTime >= Length(state)) { state = null; stateTime = 0; }
		}

		internal override void AfterCopy()
		{
			stateLengths = new Dictionary<string, float>(stateLengths);
			bools = new Dictionary<string, bool>(bools);
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
	}

	public class LineRenderer : Renderer
	{
		public Material material;
		public Vector3[] positions = new Vector3[2];
		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
	}

	public class TrailRenderer : Renderer { }

	// Blank placeholders for art and sound.
	public class Sprite : Object { }
	public class Material : Object { }
	public class Texture : Object { }
	public class Texture2D : Texture { }

	public class AudioClip : Object
	{
		public float length = 1;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1;
		public bool isPlaying;
		/// <summary>
		/// Play only sets isPlaying here and nothing ever clears it, unlike Unity, where the flag
		/// is read-only and falls once the clip ends.
		/// </summary>
		public void Play() { isPlaying = true; }
	}

	// A GUITexture or GUIText has a host-set screen rect (pixels, origin bottom-left).
	public class GUIElement : Behaviour
	{
		public Rect pixelRect;
		public bool HitTest(Vector3 p) { return pixelRect.Contains(p); }
	}

	public class GUITexture : GUIElement
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	}

	public class GUIText : GUIElement
	{
		public string text = "";
		public int fontSize;
	}

	public class GUIContent
	{
		public static GUIContent none { get { return new GUIContent(); } }
		public string text = "";
	}

	public class GUIStyleState
	{
		public Texture2D background;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
	}

	public class GUISkin : Object { }

	public class GUIRecord
	{
		public string kind, text;
		public Rect rect;
		public override string ToString() { return kind + " " + rect + " \"" + text + "\""; }
	}

	// Immediate-mode GUI: rects have their origin top-left; a button is pressed in the frame the
	// pointer is released inside it. What is drawn is recorded for the host.
	public static class GUI
	{
		public delegate void WindowFunction(int id);
		public static GUISkin skin;
		internal static bool drawing;
		static Vector2 offset;

		static bool Draw(string kind, Rect r, string text)
		{
			if (!drawing) return false;
			r.x += offset.x;
			r.y += offset.y;
			Host.gui.Add(new GUIRecord { kind = kind, rect = r, text = text });
			Vector2 p = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
			return Input.GetMouseButtonUp(0) && r.Contains(p);
		}

		public static bool Button(Rect r, string text) { return Draw("Button", r, text); }
		/// <summary>
		/// The style argument is ignored in this stub, unlike Unity, which draws with it.
		/// </summary>
		public static bool Button(Rect r, string text, GUIStyle style) { return Draw("Button", r, text); }
		public static bool Button(Rect r, GUIContent content, GUIStyle style) { return Draw("Button", r, content.text); }
		public static void Box(Rect r, string text, GUIStyle style) { Draw("Box", r, text); }
		public static void Box(Rect r, GUIContent content, GUIStyle style) { Draw("Box", r, content.text); }
		public static void Label(Rect r, string text) { Draw("Label", r, text); }
		public static void Label(Rect r, string text, GUIStyle style) { Draw("Label", r, text); }

		public static Rect Window(int id, Rect r, WindowFunction func, GUIContent content)
		{
			if (!drawing) return r;
			Draw("Window", r, content.text);
			Vector2 outer = offset;
			offset = new Vector2(outer.x + r.x, outer.y + r.y);
			func(id);
			offset = outer;
			return r;
		}
	}
}
