using UnityEngine;

// Slider de folis: s'arrossega o es passa de foli amb els botons
public class Slide
{
	// pixels que s'ha de moure el punter per arrossegar
	const float dragMin = 10;
	// amplada dels botons de foli anterior / següent
	const float buttonW = 60;

	// on és el slider (un foli d'ample)
	public Rect rect;
	public int IdFoliShow = 0;
	public bool FlagActiu = true;
	private int numFolis;
	private bool flagPress = false;
	private bool flagDrag = false;
	// el frame en què s'acaba d'arrossegar
	private bool flagDragEnd = false;
	private float pressX;
	private float dragX = 0;

	// only side-by-side pages: the menu asks for no other
	public Slide(bool _flagHoritzontal, int _numFolis, Rect _rect)
	{
		numFolis = _numFolis;
		rect = _rect;
	}

	// la tira de folis dins el slider, moguda al foli que es mostra i per l'arrossegament
	public Rect GetRectFoli()
	{
		return new Rect(-IdFoliShow * rect.width + (flagDrag ? dragX : 0), 0, numFolis * rect.width, rect.height);
	}

	// la cel·la de la tira es veu, encara que sigui en part
	public bool IsInsideBounds(Rect r)
	{
		float x = r.x + GetRectFoli().x;
		return x + r.width > 0 && x < rect.width;
	}

	public bool GetFlagAllowInteraction()
	{
		return FlagActiu && !flagDrag && !flagDragEnd;
	}

	// posa el slider i segueix el punter
	public void Updatee(float x, float y)
	{
		rect.x = x;
		rect.y = y;
		flagDragEnd = false;
		if(!FlagActiu)
		{
			return;
		}
		Vector3 m = Input.mousePosition;
		m.y = Screen.height - m.y;
		if(Input.GetMouseButtonDown(0))
		{
			flagPress = rect.Contains(m);
			pressX = m.x;
		}
		if(flagPress && Input.GetMouseButton(0))
		{
			dragX = m.x - pressX;
			flagDrag = flagDrag || System.Math.Abs(dragX) > dragMin;
		}
		if(Input.GetMouseButtonUp(0))
		{
			// passat un quart de foli, canvia de foli
			if(flagDrag && dragX < -rect.width * 0.25f && IdFoliShow < numFolis - 1)
			{
				IdFoliShow++;
			}else if(flagDrag && dragX > rect.width * 0.25f && IdFoliShow > 0)
			{
				IdFoliShow--;
			}
			flagDragEnd = flagDrag;
			flagPress = false;
			flagDrag = false;
		}
	}

	// botons de foli anterior / següent, al costat del slider
	public void DrawButtons()
	{
		if(IdFoliShow > 0 && GUI.Button(RectButton(-1), "") && GetFlagAllowInteraction())
		{
			IdFoliShow--;
		}
		if(IdFoliShow < numFolis - 1 && GUI.Button(RectButton(1), "") && GetFlagAllowInteraction())
		{
			IdFoliShow++;
		}
	}

	// fletxes dels botons, pintades al final per sortir per sobre
	public void DrawFletxa()
	{
		if(IdFoliShow > 0)
		{
			GUI.Label(RectButton(-1), "<");
		}
		if(IdFoliShow < numFolis - 1)
		{
			GUI.Label(RectButton(1), ">");
		}
	}

	private Rect RectButton(int side)
	{
		return new Rect(side < 0 ? rect.x - buttonW : rect.x + rect.width, rect.y, buttonW, rect.height);
	}
}
