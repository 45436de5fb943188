// Stand-in for the game engine's immediate-mode GUI, screen elements, sound, animation, assets and web
// requests (the Unity 3/4 scripting API). Nothing is drawn or played: what the scripts show is recorded.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class Font : Object { }
	public class Texture2D : Object { }
	public class AudioClip : Object { }
	public class GUISkin : Object { public Font font; }
	public class Material
	{
		public Color color = Color.white;
		public override string ToString() { return "Material " + color; }
	}

	// One Box or Button drawn in a frame, with its rect on screen (pixels from the top-left).
	public class GUIElement
	{
		public string kind, text;
		public Rect rect;
		public override string ToString() { return kind + " \"" + text + "\" " + rect; }
	}

	public static class GUI
	{
		static GUISkin current_skin = new GUISkin();
		public static int depth;
		public static Color contentColor = Color.white;
		public static Color backgroundColor = Color.white;
		public static List<GUIElement> drawn = new List<GUIElement>();
		static List<Vector2> groups = new List<Vector2>();
		static Vector2? pending_click, click;
		static bool click_taken;

		// Setting null gives back the default skin, as the engine does.
		public static GUISkin skin
		{
			get { return current_skin; }
			set { current_skin = value ?? new GUISkin(); }
		}

		public static void BeginGroup(Rect r)
		{
			Vector2 o = offset();
			groups.Add(new Vector2(o.x + r.x, o.y + r.y));
		}

		public static void EndGroup() { groups.RemoveAt(groups.Count - 1); }

		public static void Box(Rect r, string text) { record("Box", r, text); }

		public static bool Button(Rect r, string text)
		{
			Rect screen = record("Button", r, text);
			if (click == null || !screen.Contains((Vector2)click)) return false;
			click = null;
			click_taken = true;
			return true;
		}

		// A mouse click at screen pixel (x, y) from the top-left, during the next frame's GUI.
		public static void mouse_click(float x, float y) { pending_click = new Vector2(x, y); }

		// After a pass in which a button took the click, the engine calls OnGUI once more to repaint.
		internal static bool repaint()
		{
			bool again = click_taken;
			click_taken = false;
			if (again) begin_frame();
			return again;
		}

		static Vector2 offset() { return groups.Count == 0 ? new Vector2(0, 0) : groups[groups.Count - 1]; }

		static Rect record(string kind, Rect r, string text)
		{
			Vector2 o = offset();
			Rect screen = new Rect(r.x + o.x, r.y + o.y, r.width, r.height);
			drawn.Add(new GUIElement { kind = kind, text = text, rect = screen });
			return screen;
		}

		internal static void begin_frame()
		{
			drawn.Clear();
			groups.Clear();
			click = pending_click;
			pending_click = null;
		}

		internal static void reset()
		{
			begin_frame();
			click = null;
			current_skin = new GUISkin();
		}
	}

	public class GUIText : Behaviour { public string text = ""; }

	public class GUITexture : Behaviour
	{
		public Texture2D texture;
		public Color color = Color.gray;
		public Rect pixelInset;

		// position is in screen fractions; the inset is in pixels around it.
		public bool HitTest(Vector3 screenPoint)
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height).Contains(screenPoint);
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public List<AudioClip> played = new List<AudioClip>();

		public void Play() { played.Add(clip); }
	}

	public class Animation : Behaviour
	{
		public string playing;

		public void Play() { playing = "default"; }
		public void Play(string name) { playing = name; }
	}

	public class Renderer : Component { public Material material = new Material(); }

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// A real HTTP GET, through the standard http_proxy setting; text is "" when the request fails.
	public class WWW
	{
		static HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		public string text = "";

		public WWW(string url)
		{
			try { text = client.GetStringAsync(url).GetAwaiter().GetResult(); }
			catch (Exception e) when (e is HttpRequestException || e is TaskCanceledException) { }
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class RequireComponent : Attribute { public RequireComponent(Type type) { } }

	[AttributeUsage(AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute { }
}
