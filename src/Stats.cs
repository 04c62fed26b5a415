using UnityEngine;

// Estadístiques del jugador
public class Stats
{
	// compta els nivells guanyats
	public static void AddGua()
	{
		Shared.SetInt("statsGua", Shared.GetInt("statsGua", 0) + 1);
	}
}
