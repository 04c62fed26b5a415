using UnityEngine;

// Script de l'escena del menú: posa en marxa Fases i li passa cada frame
public class MenuController : MonoBehaviour
{
	void Start()
	{
		Fases.Init();
		// tornant d'un nivell, el menú torna a acceptar clics
		Fases.FlagActiu = true;
	}

	void Update()
	{
		Fases.Updatee(Shared.gridLevelMarginTop);
	}

	void OnGUI()
	{
		Fases.Draw();
	}

	// carrega l'escena del nivell triat
	public void FasePreLoad()
	{
		Application.LoadLevel(Fases.IdStrFase);
	}
}
