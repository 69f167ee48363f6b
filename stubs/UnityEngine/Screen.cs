// Stand-in of the Unity engine: the portrait screen, the camera, mouse and keys, and the immediate-mode GUI, which
// draws nothing but keeps each frame's elements for the host's screen command.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Screen
	{
		public static int width = 800;
		public static int height = 1280;
	}

	public enum KeyCode { Escape = 27 }

	public class Camera : Component
	{
		/// <summary>Orthographic, size 10: the screen's height is 20 world units.</summary>
		public Matrix4x4 projectionMatrix = Matrix4x4.Scale(new Vector3(Screen.height / (10f * Screen.width), 0.1f, 1));

		public static Camera main
		{
			get
			{
				GameObject camera = GameObject.FindGameObjectWithTag("MainCamera");
				return camera == null ? null : (Camera)camera.GetComponent(typeof(Camera));
			}
		}

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float[] m = projectionMatrix.m;
			return transform.position + new Vector3(((2 * p.x - Screen.width) / Screen.width - m[3]) / m[0], ((2 * p.y - Screen.height) / Screen.height - m[7]) / m[5], p.z);
		}
	}

	public static class Input
	{
		/// <summary>In pixels, origin at the bottom left.</summary>
		public static Vector3 mousePosition;
		internal static bool released;
		static bool held, pressed;
		static KeyCode? keyUp;
		static GameObject target;

		public static bool GetKeyUp(KeyCode key) { return keyUp == key; }

		/// <summary>Presses the mouse at a screen pixel, origin at the top left.</summary>
		public static void Press(float x, float y)
		{
			Move(x, y);
			held = pressed = true;
		}

		public static void Move(float x, float y) { mousePosition = new Vector3(x, Screen.height - y, 0); }

		public static void Release()
		{
			held = false;
			released = true;
		}

		public static void ReleaseKey(KeyCode key) { keyUp = key; }

		/// <summary>OnMouseDown and OnMouseDrag go to the front-most collider under the pointer, OnMouseUp to the one that had OnMouseDown.</summary>
		internal static void Frame()
		{
			if (pressed)
			{
				Vector3 point = Camera.main.ScreenToWorldPoint(mousePosition);
				target = Physics.Colliders().Where(c => Physics.Distance(c, point, false) == 0).OrderBy(c => c.transform.position.z).Select(c => c.gameObject).FirstOrDefault();
				target?.SendMessage("OnMouseDown");
			}
			else if (held && target != null) target.SendMessage("OnMouseDrag");
			if (released && target != null) target.SendMessage("OnMouseUp");
		}

		internal static void Clear()
		{
			pressed = released = false;
			keyUp = null;
		}
	}

	public class GUIStyle
	{
		public string name;
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles;

		public GUIStyle GetStyle(string styleName) { return Array.Find(customStyles, s => s.name == styleName); }
	}

	public static class GUI
	{
		/// <summary>The elements drawn in the last frame, in screen pixels.</summary>
		public static readonly List<(string kind, string name, string text, Rect rect)> drawn = new List<(string, string, string, Rect)>();
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static int depth;
		static readonly Stack<(float x, float y, Rect clip)> groups = new Stack<(float, float, Rect)>();

		public static void BeginGroup(Rect position)
		{
			var group = Group();
			groups.Push((group.x + position.x, group.y + position.y, Visible(position)));
		}

		public static void EndGroup() { groups.Pop(); }

		public static void DrawTexture(Rect position, Texture image) { Draw("Texture", image.name, "", position); }

		public static void Label(Rect position, string text, GUIStyle style) { Draw("Label", style.name, text, position); }

		/// <summary>True in the frame the mouse is released inside it.</summary>
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Rect r = Draw("Button", style.name, text, position);
			float x = Input.mousePosition.x, y = Screen.height - Input.mousePosition.y;
			return Input.released && x >= r.x && x < r.x + r.width && y >= r.y && y < r.y + r.height;
		}

		static (float x, float y, Rect clip) Group() { return groups.Count > 0 ? groups.Peek() : (0, 0, new Rect(-1e6f, -1e6f, 2e6f, 2e6f)); }

		/// <summary>The part of a rect, placed in its group, that the group shows.</summary>
		static Rect Visible(Rect r)
		{
			var group = Group();
			float left = Math.Max(group.x + r.x, group.clip.x), top = Math.Max(group.y + r.y, group.clip.y);
			float right = Math.Min(group.x + r.x + r.width, group.clip.x + group.clip.width), bottom = Math.Min(group.y + r.y + r.height, group.clip.y + group.clip.height);
			return new Rect(left, top, Math.Max(0, right - left), Math.Max(0, bottom - top));
		}

		static Rect Draw(string kind, string name, string text, Rect position)
		{
			Rect v = Visible(position);
			Vector3 a = matrix.MultiplyPoint(new Vector3(v.x, v.y, 0)), b = matrix.MultiplyPoint(new Vector3(v.x + v.width, v.y + v.height, 0));
			Rect r = new Rect(a.x, a.y, b.x - a.x, b.y - a.y);
			drawn.Add((kind, name, text, r));
			return r;
		}
	}
}
