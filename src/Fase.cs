/*
 * Holds one level's settings, turns a run's shots into canicas and keeps its progress as saved
 * integers under keys prefixed by idStr. Ids come from a static counter in creation order.
 * Unlocking compares each id with a static total that SetCanicasTotals sets for all levels.
 * InitPlayerPrefs reads back what SetCanicasAchieved, SetGua and FlagPlus write, with 0 or false
 * when nothing is saved.
 */
using UnityEngine;

// Un nivell: dades, puntuació i progrés guardat
public class Fase
{
	const int canicasMax = 3;
	// numera les fases en l'ordre que es creen
	private static int numFases = 0;
	// canicas guanyades en total (obren els nivells)
	private static int canicasTotals = 0;

	public int id;
	public int shotsBest;
	public int shotsLoser;
	public int canicasAchieved = 0;
	public string missatge;
	public string missatgeTx;
	private string idDeco;
	// id propi i prefix de les dades guardades
	private string idStr;
	private string fullName;
	private bool flagAngleAccepted;
	private bool flagGua = false;
	private bool flagPlus = false;

	public Fase(string _idDeco, int _shotsBest, int _shotsLoser, string _idStr, string _fullName, string _missatge = null, string _missatgeTx = null, bool _flagAngleAccepted = false)
	{
		// Ids start at 0 and only grow; nothing here resets the counter.
		id = numFases++;
		idDeco = _idDeco;
		shotsBest = _shotsBest;
		shotsLoser = _shotsLoser;
		idStr = _idStr;
		fullName = _fullName;
		missatge = _missatge;
		missatgeTx = _missatgeTx;
		flagAngleAccepted = _flagAngleAccepted;
	}

	// llegeix el progrés guardat
	public void InitPlayerPrefs()
	{
		canicasAchieved = Shared.GetInt(idStr + "_canicas", 0);
		flagGua = Shared.GetInt(idStr + "_gua", 0) == 1;
		flagPlus = Shared.GetInt(idStr + "_plus", 0) == 1;
	}

	public void Reset()
	{
		// Clears only the values in memory; the saved keys are left as they are.
		canicasAchieved = 0;
		flagGua = false;
		flagPlus = false;
	}

	// botó del nivell
	public void Draw(Rect r, bool flagInteraction)
	{
		bool flagOpen = isUnlocked() && !isLockedByFree();
		// The button call comes first so it is drawn in every case; a release on it loads the
		// level only when interaction is allowed and the level is open.
		if(GUI.Button(r, fullName + "\n" + (flagOpen ? canicasAchieved + "/" + canicasMax : "locked")) && flagInteraction && flagOpen)
		{
			Fases.FaseLoad(id);
		}
	}

	public void SetGua()
	{
		flagGua = true;
		Shared.SetInt(idStr + "_gua", 1);
	}

	public bool GetFlagGua()
	{
		return flagGua;
	}

	// item del nivell
	public bool FlagPlus
	{
		get{return flagPlus;}
		set
		{
			flagPlus = value;
			Shared.SetInt(idStr + "_plus", value ? 1 : 0);
		}
	}

	// guarda el resultat si és millor
	public void SetCanicasAchieved(int shots)
	{
		int c = NumCanicas(shots);
		if(c > canicasAchieved)
		{
			canicasAchieved = c;
			Shared.SetInt(idStr + "_canicas", c);
		}
	}

	// canicas segons les tirades
	public int NumCanicas(int shots)
	{
		// With best 2 and loser 5, 2 shots give 3, 4 give 2, and 5 or more give 1; no run gives 0.
		if(shots <= shotsBest)
		{
			return canicasMax;
		}
		if(shots < shotsLoser)
		{
			return 2;
		}
		return 1;
	}

	public static void SetCanicasTotals(int total)
	{
		canicasTotals = total;
	}

	public static int GetCanicasMax()
	{
		return canicasMax;
	}

	public bool isUnlocked()
	{
		// A total of 2 opens levels 1 and 2.
		return id == 0 || canicasTotals >= id;
	}

	public bool isLockedByFree()
	{
		return Shared.flagFree && id >= Shared.numFasesFree;
	}

	public string GetIdDeco()
	{
		return idDeco;
	}

	public string GetFullName()
	{
		return fullName;
	}

	public bool GetFlagAngleAccepted()
	{
		return flagAngleAccepted;
	}
}
