using UnityEngine;

// Graella de cel·les repartides en folis (pàgines)
public class GridGroup
{
	// folis l'un al costat de l'altre (si no, l'un sota l'altre)
	private bool flagHoritzontal;
	private int numCells;
	private int cols;
	private int rows;
	private float cellW;
	private float cellH;

	public GridGroup(bool _flagHoritzontal, int _numCells, int _cols, int _rows, float _cellW, float _cellH)
	{
		flagHoritzontal = _flagHoritzontal;
		numCells = _numCells;
		cols = _cols;
		rows = _rows;
		cellW = _cellW;
		cellH = _cellH;
	}

	private int CellsFoli()
	{
		return cols * rows;
	}

	public int GetNumFolis()
	{
		return (numCells + CellsFoli() - 1) / CellsFoli();
	}

	public float GetFoliW()
	{
		return cols * cellW;
	}

	public float GetFoliH()
	{
		return rows * cellH;
	}

	public int GetIdFoli(int cell)
	{
		return cell / CellsFoli();
	}

	// posició de la cel·la dins la tira de folis
	public float GetCellPosX(int cell)
	{
		return (cell % CellsFoli() % cols) * cellW + (flagHoritzontal ? GetIdFoli(cell) * GetFoliW() : 0);
	}

	public float GetCellPosY(int cell)
	{
		return (cell % CellsFoli() / cols) * cellH + (flagHoritzontal ? 0 : GetIdFoli(cell) * GetFoliH());
	}

	// primera cel·la a pintar: la del foli anterior al que es mostra
	public int CellToDrawFirst(Slide sli)
	{
		return System.Math.Max(0, (sli.IdFoliShow - 1) * CellsFoli());
	}

	// una més que l'última a pintar: la del foli següent al que es mostra
	public int CellToDrawLast(Slide sli)
	{
		return System.Math.Min(numCells, (sli.IdFoliShow + 2) * CellsFoli());
	}
}
