using UnityEngine;

// Decoració d'un nivell: cel i colors
public class Decoracio
{
	public string id;
	public string name;
	public string sky;
	// color de la llum (0..1)
	public float lightR, lightG, lightB;
	// color del tema (0..255)
	public int r, g, b;

	public Decoracio(string _id, string _name, string _sky, float _lightR, float _lightG, float _lightB, int _r, int _g, int _b)
	{
		id = _id;
		name = _name;
		sky = _sky;
		lightR = _lightR;
		lightG = _lightG;
		lightB = _lightB;
		r = _r;
		g = _g;
		b = _b;
	}
}
