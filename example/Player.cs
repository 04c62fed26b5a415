using UnityEngine;
using System;
using System.Globalization;
using System.Linq;

// Fa de reproductor de Unity per a l'escena del menú: crea el MenuController, el posa en marxa i
// passa els frames de cada acció del punter llegida de l'entrada, fins que es carrega un nivell.
public class Player
{
	public static GameObject menu;

	public static void Main()
	{
		Start();
		string line;
		while(Application.loadedLevelName == "menu" && (line = Console.ReadLine()) != null)
		{
			Act(line);
		}
	}

	public static void Start()
	{
		menu = new GameObject("MenuController");
		menu.AddComponent<MenuController>();
		menu.SendMessage("Start");
	}

	// "click X Y", "drag X1 Y1 X2 Y2" (pixels des de dalt a l'esquerra), o buida: un frame sense punter
	public static void Act(string line)
	{
		string[] w = line.Split(new char[]{' '}, StringSplitOptions.RemoveEmptyEntries);
		float[] p = w.Skip(1).Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
		if(w.Length == 0)
		{
			Frame(Input.mousePosition.x, Screen.height - Input.mousePosition.y, false);
		}else if(w[0] == "click" && p.Length == 2)
		{
			Frame(p[0], p[1], true);
			Frame(p[0], p[1], false);
		}else if(w[0] == "drag" && p.Length == 4)
		{
			Frame(p[0], p[1], true);
			Frame(p[2], p[3], true);
			Frame(p[2], p[3], false);
		}else
		{
			Console.WriteLine("? click X Y | drag X1 Y1 X2 Y2 | empty line");
		}
	}

	// un frame: el punter, Update i OnGUI
	public static void Frame(float x, float y, bool pressed)
	{
		Input.NextFrame(new Vector3(x, Screen.height - y, 0), pressed);
		menu.SendMessage("Update");
		Console.WriteLine("-- frame");
		menu.SendMessage("OnGUI");
	}
}
