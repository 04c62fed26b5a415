using UnityEngine;

// Valors compartits: mides de la graella de nivells, versió free i dades guardades
public class Shared
{
	// cel·la d'un nivell
	public static float gridCellW = 100;
	public static float gridCellH = 100;
	// cel·les per foli
	public static int gridLevelCols = 4;
	public static int gridLevelRows = 3;
	public static float gridMargin = 10;
	// on comença el slider
	public static float gridLevelMarginTop = 150;
	// amplada d'un foli (el mateix que GridGroup.GetFoliW)
	public static float gridLevelFoliW = gridLevelCols * gridCellW;

	// versió free: només els primers nivells
	public const bool flagFree = true;
	public const int numFasesFree = 20;

	// meitat de la pantalla
	public static float screenWhalf
	{
		get{return Screen.width * 0.5f;}
	}

	public static int GetInt(string key, int defaultValue)
	{
		return PlayerPrefs.GetInt(key, defaultValue);
	}

	public static void SetInt(string key, int value)
	{
		PlayerPrefs.SetInt(key, value);
	}
}
