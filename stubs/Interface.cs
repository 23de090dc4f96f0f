// Stand-in for the engine's touch input and 2D interface (UnityEngine): Input, the immediate-mode
// GUI and the screen-space GUITexture and GUIText. Nothing is drawn: GUI keeps what OnGUI drew in the
// last frame, and a GUI button sees the frame's new touch in GUI coordinates (origin top-left).
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static Vector3 mousePosition;

		public static bool GetKeyDown(string name)
		{
			return false;
		}
	}

	public class GUISkin : Object
	{
	}

	public class GUIStyle
	{
		public string name;

		public static implicit operator GUIStyle(string name)
		{
			return new GUIStyle { name = name };
		}
	}

	public static class GUI
	{
		public struct Drawn
		{
			public string kind;
			public string text;
			public Rect rect;
		}

		public delegate void WindowFunction(int id);

		public static GUISkin skin;
		public static List<Drawn> drawn = new List<Drawn>();
		/// <summary>Where this frame's new touch lands in GUI coordinates, until a button takes it.</summary>
		public static Vector2? tap;
		static Vector2 window_origin;

		static Rect draw(string kind, Rect rect, string text)
		{
			rect.x += window_origin.x;
			rect.y += window_origin.y;
			drawn.Add(new Drawn { kind = kind, text = text, rect = rect });
			return rect;
		}

		public static void Label(Rect position, string text)
		{
			draw("label", position, text);
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			draw("label", position, text);
		}

		public static bool Button(Rect position, string text)
		{
			Rect screen_rect = draw("button", position, text);
			if (tap == null || !screen_rect.Contains(tap.Value)) return false;
			tap = null;
			return true;
		}

		public static Rect Window(int id, Rect client_rect, WindowFunction func, string text)
		{
			draw("window", client_rect, text);
			window_origin = new Vector2(client_rect.x, client_rect.y);
			func(id);
			window_origin = new Vector2(0, 0);
			return client_rect;
		}

		public static float VerticalSlider(Rect position, float value, float top_value, float bottom_value)
		{
			draw("slider", position, value.ToString());
			return value;
		}
	}

	public class GUIElement : Behaviour
	{
		public virtual Rect screen_rect()
		{
			return new Rect(transform.position.x * Screen.width, transform.position.y * Screen.height, 0, 0);
		}

		/// <summary>True where the screen point lies in this element, and never while its object is inactive.</summary>
		public virtual bool HitTest(Vector3 screen_position)
		{
			return gameObject.active && screen_rect().Contains(screen_position);
		}
	}

	public class GUITexture : GUIElement
	{
		public Texture texture;
		public Rect pixelInset;

		public override Rect screen_rect()
		{
			Rect origin = base.screen_rect();
			return new Rect(origin.x + pixelInset.x, origin.y + pixelInset.y, pixelInset.width, pixelInset.height);
		}

		public override string describe()
		{
			return "texture " + (texture ? texture.name : "none") + " at " + screen_rect();
		}
	}

	public class GUIText : GUIElement
	{
		public string text = "";
		public Vector2 pixelOffset;

		public override string describe()
		{
			return "text \"" + text + "\" at offset " + pixelOffset;
		}
	}
}
