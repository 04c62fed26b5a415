// Stand-in for the Unity engine, not the engine: only the members that the game's scripts call.
// The host (the example, the tests) feeds the pointer one frame at a time and calls the
// scripts' Start, Update and OnGUI through GameObject.SendMessage; each control drawn in view is
// printed as one line instead of being rendered.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
	}

	public class Component : Object
	{
	}

	public class MonoBehaviour : Component
	{
	}

	public class GameObject : Object
	{
		// the objects of the scene
		private static List<GameObject> all = new List<GameObject>();
		private List<Component> components = new List<Component>();

		public GameObject(string _name)
		{
			name = _name;
			all.Add(this);
		}

		public static GameObject Find(string _name)
		{
			return all.FirstOrDefault(o => o.name == _name);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		// calls the method of that name, public or not, on each component that has it
		public void SendMessage(string method)
		{
			foreach(Component c in components)
			{
				MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
				if(m != null)
				{
					m.Invoke(c, null);
				}
			}
		}
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class GUISkin : Object
	{
	}

	public static class Resources
	{
		// the file Resources/<path>.* beside the program, by its kind; null when there is none
		public static Object Load(string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			string dir = Path.GetDirectoryName(file);
			string found = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(file) + ".*").FirstOrDefault() : null;
			Object o = null;
			if(found != null && found.EndsWith(".png"))
			{
				o = new Texture2D();
			}else if(found != null && found.EndsWith(".guiskin"))
			{
				o = new GUISkin();
			}
			if(o != null)
			{
				o.name = Path.GetFileName(path);
			}
			return o;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float _x, float _y, float _z)
		{
			x = _x;
			y = _y;
			z = _z;
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float _x, float _y, float _width, float _height)
		{
			x = _x;
			y = _y;
			width = _width;
			height = _height;
		}

		public bool Contains(Vector3 p)
		{
			return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0}, {1}, {2}, {3})", x, y, width, height);
		}
	}

	public static class Screen
	{
		public static int width = 1024;
		public static int height = 768;
	}

	public static class Input
	{
		// Unity's axes: y points up from the bottom of the screen
		public static Vector3 mousePosition;
		private static bool button, down, up;

		// the host's call before each frame: where the pointer is and whether it is pressed
		public static void NextFrame(Vector3 position, bool pressed)
		{
			mousePosition = position;
			down = pressed && !button;
			up = !pressed && button;
			button = pressed;
		}

		public static bool GetMouseButton(int b)
		{
			return b == 0 && button;
		}

		public static bool GetMouseButtonDown(int b)
		{
			return b == 0 && down;
		}

		public static bool GetMouseButtonUp(int b)
		{
			return b == 0 && up;
		}
	}

	public static class GUI
	{
		public static GUISkin skin;
		// the open groups: each one's place on screen, and the part of the screen left in view
		private static Stack<Rect> places = new Stack<Rect>();
		private static Stack<Rect> views = new Stack<Rect>();

		private static Rect Place(Rect r)
		{
			if(places.Count > 0)
			{
				r.x += places.Peek().x;
				r.y += places.Peek().y;
			}
			return r;
		}

		// the part of r, placed on screen, that is in view
		private static Rect View(Rect r)
		{
			Rect a = views.Count > 0 ? views.Peek() : new Rect(0, 0, Screen.width, Screen.height);
			r = Place(r);
			float x = Math.Max(a.x, r.x);
			float y = Math.Max(a.y, r.y);
			return new Rect(x, y, Math.Min(a.x + a.width, r.x + r.width) - x, Math.Min(a.y + a.height, r.y + r.height) - y);
		}

		// prints the control when any of it is in view; returns that part
		private static Rect Show(string kind, Rect r, string text)
		{
			Rect v = View(r);
			if(v.width > 0 && v.height > 0)
			{
				Console.WriteLine(kind + " " + Place(r) + " \"" + text.Replace("\n", "\\n") + "\"");
			}
			return v;
		}

		public static void BeginGroup(Rect r)
		{
			views.Push(View(r));
			places.Push(Place(r));
		}

		public static void EndGroup()
		{
			places.Pop();
			views.Pop();
		}

		public static void DrawTexture(Rect r, Texture t)
		{
			Show("DrawTexture", r, t == null ? "" : t.name);
		}

		public static void Label(Rect r, string text)
		{
			Show("Label", r, text);
		}

		// true when the frame's release falls on the part of the button in view
		public static bool Button(Rect r, string text)
		{
			Rect v = Show("Button", r, text);
			return Input.GetMouseButtonUp(0) && v.Contains(new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y, 0));
		}
	}

	public static class PlayerPrefs
	{
		// kept in a small text file beside the program, one "key=value" a line
		private static string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		private static Dictionary<string, int> values;

		private static Dictionary<string, int> Values()
		{
			if(values == null)
			{
				values = new Dictionary<string, int>();
				if(File.Exists(file))
				{
					foreach(string line in File.ReadAllLines(file))
					{
						int eq = line.LastIndexOf('=');
						values[line.Substring(0, eq)] = int.Parse(line.Substring(eq + 1));
					}
				}
			}
			return values;
		}

		private static void Save()
		{
			File.WriteAllLines(file, values.Select(kv => kv.Key + "=" + kv.Value));
		}

		public static int GetInt(string key, int defaultValue)
		{
			int v;
			return Values().TryGetValue(key, out v) ? v : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Values()[key] = value;
			Save();
		}

		public static void DeleteAll()
		{
			Values().Clear();
			Save();
		}
	}

	public static class Application
	{
		// "menu" at start; the host may set it to start in another scene
		public static string loadedLevelName = "menu";

		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
			Console.WriteLine("LoadLevel \"" + name + "\"");
		}
	}
}
