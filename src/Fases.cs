using UnityEngine;
using System.Linq;
using System.Collections.Generic;
using System;

public class Fases {

	// ---------------------------------
	// UTILITZATS EN (GUI): Canicas: Draw
	// ---------------------------------
		// Llista de totes les fases
	private static Dictionary<string, Fase> arFases = new Dictionary<string, Fase>();
		// Fase temporal pq m'ho demanguin en altres parts del codi (Menu)
	private static Fase f;
	// ---------------------------------

	const string idDecoDefault = "Green";
	public static string idDeco;
	// Llista de totes les Decoracions amb colors
	public static Dictionary<string, Decoracio> arDeco;

	// Nivell actiu
	private static Texture2D txFaseNow = null;
	private static GUISkin guiSkin;
	// Per saber si es actiu i es pot editar des del menu
	private static bool flagActiu = true;
	// Per saber si es el primer cop i ha de recarregar totes les dades
	private static bool flagInit = false;
	// en quin botó venim de jugar
	private static uint estatMenuOnStart = 0;
	// nivell actiu en format int
	private static int idFase = 1;
	// Nivell que ensenya en el slider (quan entres al joc surt el selecionat)
	private static int idFaseFoliShow = 0;
	// string del nivell
	private static string idStrFase = "wake_up";
	// iteradors
	private static int i, iHelp;
	// floats per helpers
	private static float fHelp;

	// RECTS
	private static Rect rHelp = new Rect (0, 0, Shared.gridCellW, Shared.gridCellH);
	private static Rect rHelp2 = new Rect ();

	// Referencia a objectes grafics
	private static MenuController menuController;

	// GridMapper
	private static GridGroup grid;

	// Slider
	private static Slide sli;

	public Fases()
	{
	}

	public static void Init()
	{
		// The menu controller is missing in gameplay scenes, so a failed lookup is ignored and
		// menuController keeps its previous value. FaseLoad is the only caller that uses it.
		try {menuController = GameObject.Find("MenuController").GetComponent<MenuController>();}catch(Exception){}
		guiSkin = Resources.Load ("skCanicas") as GUISkin;
		// Everything inside runs once per session. Only the skin, the menu controller lookup, the
		// grid and the slider are rebuilt on every call.
		if(!flagInit)
		{
			flagInit = true;

			// Keeps an existing decoration table across calls. When it is built, "Default" is the
			// initial idDeco rather than idDecoDefault.
			if(arDeco == null)
			{
				idDeco = "Default";
				arDeco = new Dictionary<string, Decoracio>();
				// All themes share the same brightness of 0.5. They differ in sky name and in the
				// three trailing colour values in 0..255, for example 186,255,0 for "Default".
				float brillo = 0.5f;
				arDeco.Add ("Default", new Decoracio ("Default","Default","skyDia",	brillo,brillo,brillo,	186,255,0	));
				arDeco.Add ("Dia", new Decoracio ("Dia","Dia",	"skyDia",brillo,brillo,brillo, 255,61,168));
				arDeco.Add (idDecoDefault, new Decoracio (idDecoDefault,idDecoDefault, "skyGreen",brillo,brillo,brillo,	0,255,104	));
				arDeco.Add ("City", new Decoracio ("City","City", 	"skyCity",brillo,brillo,brillo,	255,61,168	));
				arDeco.Add ("Desert", new Decoracio ("Desert","Desert", "skyDesert", brillo,brillo,brillo, 0,255,142));
				arDeco.Add ("Jungle", new Decoracio ("Jungle","Jungle", "skyJungle", brillo,brillo,brillo, 255,61,168));
				arDeco.Add ("Egipte", new Decoracio ("Egipte","Egipte",	"skyEgipte",brillo,brillo,brillo,	0,255,142	));
				arDeco.Add ("Fish", new Decoracio ("Fish","Fish",	"skyFish",brillo,brillo,brillo,	255,61,168	));
				arDeco.Add ("School", new Decoracio ("School","School",	"skySchool",brillo,brillo,brillo,255,61,168));
				arDeco.Add ("Star", new Decoracio ("Star", "Star","skyStar", brillo,brillo,brillo,65,255,255));
			}

			// Adding a duplicate key throws ArgumentException and aborts Init with flagInit
			// already true, so later calls would not retry.
			arFases = new Dictionary<string, Fase>();

			// The order of these Add calls is the level numbering: IdFase, the grid cell index,
			// isNextFasePosible and the saved "idFaseInit" all count positions in this sequence.
			// Inserting or moving a line renumbers every later level.
			arFases.Add ("straight_on", 	new Fase ("Dia", 		1, 3, 	"straight_on", 		"Straight On", "GOAL: get the HOLE\nindicated by a shiny beam.\nTAP inside the White CIRCLE,\nand DRAG in the opposite\ndirection you want to go.\nThe WIDER you DRAG,\nthe further you will get.\nRelease to SHOOT.", "grafic de ma i UriHostNameType fletxa endavant"));
			arFases.Add ("wake_up", 		new Fase ("Dia", 		1, 3, 	"wake_up", 			"Wake Up", "POWER: Calibrate the Strength\nCarefully to get straight\nto the target.\nThe NARROW you DRAG,\nthe closer you will get.", "grafic del percentatge"));
			arFases.Add ("avoid", 			new Fase ("Dia", 		1, 3, 	"avoid", 			"Avoid", "Fewer SHOTS, MORE CANICAS:\nTake advantage of the\nWALLS to reach the\ndestination with fewer shots."));
			arFases.Add ("corner", 			new Fase ("Dia", 		1, 3, 	"corner", 			"Corner", "CAMERA TURN:\nTap & Drag Outside\nthe White Circle to\nTURN the Camera"));
			arFases.Add ("soft_curves",		new Fase ("Dia", 		2, 5, 	"soft_curves",		"Soft Curves", "SLIDE your CANICA\nalong the walls\ninstead of BOUNCE it\nto go further"));
			arFases.Add ("bump", 			new Fase ("Dia", 		1, 3, 	"bump", 			"Bump", "ZOOM: Use two fingers\nOUTSIDE the White Circle.\nUsefull to have a\nbetter prespective"));
			arFases.Add ("double_bounce", 	new Fase ("Dia", 		1, 3, 	"double_bounce", 	"Double Bounce", "the LESS SHOTS you do\nto FINISH the level,\nwill achieve more CANICAS"));
			arFases.Add ("hop", 			new Fase (idDecoDefault,1, 3, 	"hop", 				"Hop", "Use the ramp\nto JUMP"));
			arFases.Add ("loop", 			new Fase ("Dia", 		1, 3, 	"loop", 			"Loop", "Remember to ROLL & ZOOM\nthe Camera to see BEYOND"));
			arFases.Add ("precipitate", 	new Fase (idDecoDefault, 	2, 4,	"precipitate",		"Precipitate", "Measure your STRENGHT"));
			arFases.Add ("which_side", 		new Fase ("Dia",		 1, 3, 	"which_side",		"Which side?"));
			arFases.Add ("mud", 			new Fase (idDecoDefault, 1, 	3, "mud", 				"Mud", "Beware the MUD,\nit SLOWS down\nyour CANICA speed", null));
			arFases.Add ("newbie", 			new Fase ("Dia", 		2, 	4, 	"newbie", 			"Newbie", "To CANCEL a Shot while\nyou are AIMING,\nTAP with SECOND finger"));
			arFases.Add ("fire",			new Fase (idDecoDefault,1, 	3, 	"fire", 			"Fire", "Ouch!"));
			arFases.Add ("straight_curves", new Fase (idDecoDefault,5, 	9, 	"straight_curves", "Straight Curves", "FACTORY: You can improve\n& tune your Canica\nat FACTORY.\nGo to Main Menu."));
			arFases.Add ("crispy_loop",		new Fase (idDecoDefault,3, 	6, 	"crispy_loop",		"Crispy Loop", "Use corners wisely\nto SAVE SHOTS"));
			arFases.Add ("bolet", 			new Fase (idDecoDefault,1, 	3, 	"bolet", 			"Bolet", "Try the Mushrooms"));
			arFases.Add ("scorch", 			new Fase (idDecoDefault,4, 	7, 	"scorch", 			"Scorch"));
			arFases.Add ("seto", 			new Fase (idDecoDefault,1, 	3, 	"seto", 			"Seto", "Bounce!"));
			arFases.Add ("square_rebound",	new Fase ("City",		4, 	6, 	"square_rebound",	"Square Rebound"));
			arFases.Add ("stomach", 		new Fase (idDecoDefault,2, 	5, 	"stomach",			"Stomach", "When you've won a few coins,\nyou can spend them in\ndecorating your CANICA\nwith cooler features.\nGo to MENU > FACTORY"));
			arFases.Add ("psicodelia", 		new Fase (idDecoDefault,2, 	4, 	"psicodelia",		"Psicodelia", "Seldom LUCK\nplays a major role"));
			arFases.Add ("tallarine", 		new Fase ("City",		1,  3, 	"tallarine", 		"Tallarine", "Use BOOSTERS to go further"));
			arFases.Add ("throw_up", 		new Fase ("City",		1, 	3, 	"throw_up",			"Throw Up", "PARABOLIC Shot: Is\nenabled in certain levels.\nSWITCH it to launch\nthe CANICA up or the\ncommon horizontal way.", "botoAngleDiagonalNormal", true));
			arFases.Add ("firesnake",		new Fase ("City",		2, 	5, 	"firesnake",		"Firesnake"));
			arFases.Add ("ghost_tail", 		new Fase ("City",		7,	10, "ghost_tail",		"Ghost Tail", "SECOND CHANCE: When you\nget that item (present\nonly in some levels)\nyou keep it FOREVER.\nIt gives you the CHANCE to\nrepeat 1 bad shot each game."));
			arFases.Add ("ray", 			new Fase ("City",		1,	2, 	"ray", 				"Ray", "Beware of the electric RAYS"));
			arFases.Add ("compact", 		new Fase ("City",		2,	4, 	"compact",			"Compact", "Sometimes it's better\nto progress in LITTLE steps"));
			arFases.Add ("run_jump",		new Fase ("City",		8,	13, "run_jump",			"Run Jump", "The SECOND CHANCE Item\nis often really hard\nto get, but is WORTH IT!"));
			arFases.Add ("light_beams",		new Fase ("Desert",		1, 	3, 	"light_beams",		"Light Beams"));
			arFases.Add ("drilled_lash",	new Fase ("City",		5, 	8, 	"drilled_lash",		"Drilled Lash"));
			arFases.Add ("medallion", 		new Fase ("Desert",		2,	4, 	"medallion",		"Medallion"));
			arFases.Add ("parking", 		new Fase ("City",		3,	7, 	"parking",			"Parking"));
			arFases.Add ("first_teleport", 	new Fase ("Desert",		1, 	3, 	"first_teleport",	"First Teleport", "TELEPORT Igloo:\nQuantum physicists say\nit is not possible.\nBut the wildest dreams\ncome true in CANICA world"));
			arFases.Add ("teleport_plus", 	new Fase ("Desert",		2, 	5, 	"teleport_plus",	"Teleport Plus", "To ACCESS a TELEPORT Igloo\nyou need to place the\nball properly.\nThe CANICA EXITS with\nthe SPEED it ENTERED"));
			arFases.Add ("fall_down_down", 	new Fase ("Desert",		2, 	5, 	"fall_down_down",	"Fall Down Down"));
			arFases.Add ("paths", 			new Fase ("Desert",		3,	7, 	"paths",			"Paths", "Choose your way"));
			arFases.Add ("off", 			new Fase ("Desert",		3, 	6, 	"off",				"Off", "BUTTON: PRESS it to SWITCH\nthings like electric rays,\nfires, gates, teleports..."));
			arFases.Add ("walk_return", 	new Fase ("Desert",		7,	11, "walk_return",		"Walk & Return", "GATES: They lasts a while\nto OPEN or CLOSE.\nThe SWITCHED element\nby the BUTTON can be\nanywhere in the LEVEL"));
			// The dictionary key and the string passed to Fase differ here, and also for
			// "inclination" below. Lookups by level name such as IdStrFase use the key, never the
			// Fase argument.
			arFases.Add ("threephasic",		new Fase ("Desert",		2,	5,	"threecube", 		"Three Phasic", "The GATES may open\nand close intermittently"));
			arFases.Add ("round_round",		new Fase ("Jungle",		6, 	9, 	"round_round",		"Round Round"));
			arFases.Add ("one_shot_arena", 	new Fase ("Jungle",		1, 	4, 	"one_shot_arena",	"One Shot Arena", "Seldom the LONGEST way\nis the BEST way"));
			arFases.Add ("rise_fall", 		new Fase ("Jungle",		5,	9, 	"rise_fall",		"Rise & Fall"));
			arFases.Add ("around", 			new Fase ("Desert",		6, 	10, "around",			"Around"));
			arFases.Add ("first_pipe", 		new Fase ("Jungle",		2, 	4, 	"first_pipe",		"First Pipe", "The PIPE is a more sliding\nand fast surface.\nFull of new possibilities"));
			arFases.Add ("hombre_bala", 	new Fase ("Jungle",		4, 	8, 	"hombre_bala",		"Hombre Bala", "if you shoot TOO HARD\nyou can hit the roof\nand therefore LOSE speed"));
			arFases.Add ("tubular", 		new Fase ("Jungle",		1,	3, 	"tubular",			"Tubular", "You can overcome obstacles\nby taking advantage\nof the pipe WALLS"));
			arFases.Add ("collapse", 		new Fase ("Jungle",		4,	7, 	"collapse",			"Collapse", "Keep in mind you can use\na PIPE to jump from side\nto side as SKATERS do.\nTo achieve this, first\nyou have put the CANICA\nclose to the obstacle"));
			arFases.Add ("curse_fire", 		new Fase ("Jungle",		11,	15, "curse_fire",		"Curse Of Fire"));
			arFases.Add ("pipe_hole_in_one", new Fase ("Jungle",	1,	3,	"pipe_hole_in_one",	"Pipe Hole In One"));
			arFases.Add ("pinball",			new Fase ("Egipte",		5,	10,	"pinball",			"Pinball"));
			arFases.Add ("brave_heart",		new Fase ("Jungle",		2,	5,	"brave_heart",		"Brave Rat Heart", "The CLASSIC VIDEOGAME\nCRATE is your friend when you\nneed to keep a button pressed.\nYou have to hit the CRATE in\nthe right point to PUSH it"));
			arFases.Add ("threecubic",		new Fase ("Egipte",		5,	11,	"threecubic",		"Threecubic"));
			arFases.Add ("fronton",			new Fase ("Egipte",		5,	10,	"fronton",			"Fronton"));
			arFases.Add ("flying_visit", 	new Fase ("Jungle",		4,	7, 	"flying_visit",		"Flying Visit"));
			arFases.Add ("cross",			new Fase ("Egipte",		2,	5,	"cross",			"Cross", "When there is a COUNTDOWN\nafter switch any button,\nyou have to play QUICK\nand efficiently."));
			arFases.Add ("fall_time",		new Fase ("Egipte",		7,	11,	"fall_time",		"Fall Time"));
			arFases.Add ("pin_pon",			new Fase ("Egipte",		8,	12,	"pin_pon",			"Pin Pon"));
			arFases.Add ("push_off",		new Fase ("Egipte",		4,	7,	"push_off",			"Push Off", "GRAVITATIONAL FIELDS:\nWhen you get close to them\nthey attract or repel\nthe CANICA. Sometimes you\ncan SWITCH them OFF so\nthey don't influence"));
			arFases.Add ("hoax_dot",		new Fase ("Egipte",		10, 15,	"hoax_dot",			"Hoax Dot", "Remember to Switch between\nNORMAL and PARABOLIC Mode\nwhen more appropiate", "botoAngleDiagonalNormal", true));
			arFases.Add ("attraction",		new Fase ("Egipte",		1,	3,	"attraction",		"Attraction", "Don't Fall into\ngravitational fields...\nor maybe you can\ntake advantage of them"));
			arFases.Add ("base_cub",		new Fase ("Egipte",		7,	11,	"base_cub",			"Base Cube"));
			arFases.Add ("wicked_street",	new Fase ("Egipte",		10,	14,	"wicked_street",	"Wicked Street"));
			arFases.Add ("diana",			new Fase ("Egipte",		5,	9,	"diana",			"Diana"));
			arFases.Add ("electric_field",	new Fase ("Fish",		5,	9,	"electric_field",	"Electric Field"));
			arFases.Add ("mountain_green",	new Fase ("Egipte",		12,	19,	"mountain_green",	"Mountain Green"));
			arFases.Add ("restriction_relief",	new Fase ("Egipte",		5,	10,	"restriction_relief", "Restriction & Relief"));
			arFases.Add ("pipe_rails",	new Fase ("Fish",		6,	10,	"pipe_rails",		"Pipe Rails"));
			arFases.Add ("donut",	new Fase ("Fish",		2,	5,	"donut",		"Donut", "Is a good idea to look with\na little more perspective"));
			arFases.Add ("pedal",			new Fase ("Egipte",		5,	10,	"pedal",			"Pedal"));
			arFases.Add ("towards_mushrooms",	new Fase ("Egipte",		7,	12,	"towards_mushrooms", "Towards Mushrooms"));
			arFases.Add ("chakras",	new Fase ("Fish",		5,	9,	"chakras",		"Chakras"));
			arFases.Add ("few_walls",	new Fase ("Fish",		4,	7,	"few_walls",	"Few Walls"));
			arFases.Add ("curl_race",	new Fase ("Fish",		11,	16,	"curl_race",	"Curl Race"));
			arFases.Add ("transport",	new Fase ("Fish",		7,	11,	"transport",	"Transport"));
			arFases.Add ("ramp_crates",new Fase	("Fish",		7,	11,	"ramp_crates",	"Ramp Crates"));
			arFases.Add ("pyramid",	new Fase ("Egipte",		17,	25,	"pyramid",		"Pyramid"));
			arFases.Add ("screw_way",	new Fase ("Fish",		9,	13,	"screw_way",	"Screw Way"));
			arFases.Add ("panel_buttons", new Fase ("Egipte",	7,	13,	"panel_buttons","Panel Buttons"));
			arFases.Add ("intricacies",	new Fase ("Fish",		7,	12,	"intricacies",	"Intricacies"));
			arFases.Add ("future_hazard", new Fase ("Fish",		8,	12,	"future_hazard","Future Hazard"));
			arFases.Add ("on_tip_toes", new Fase ("Fish",		6,	10,	"on_tip_toes",	"On Tip Toes"));
			arFases.Add ("tobogan",new Fase ("School",			7,	11,	"tobogan",		"Tobogan"));
			arFases.Add ("slot_machine",new Fase ("Fish",		5,	7,	"slot_machine",	"Slot Machine"));
			arFases.Add ("futbol",			new Fase ("School",	4,	8,	"futbol",		"Futbol"));
			arFases.Add ("sawmill",new Fase ("Fish",		5,	9,	"sawmill",		"Sawmill"));
			arFases.Add ("inclination",	new Fase ("School",	6,	9,	"inclinatinon",	"Inclination"));
			arFases.Add ("renal",	new Fase ("School",		9,	12,	"renal",		"Renal"));
			arFases.Add ("winding_road",	new Fase ("School",		7,	10,	"winding_road",	"Winding Road"));
			arFases.Add ("arena_attraction",new Fase ("School", 7,	11,	"arena_attraction",	"Arena Attraction"));
			arFases.Add ("punch",	new Fase ("Star",			6,	10,	"punch",		"Punch"));
			arFases.Add ("musical_scale"	,new Fase ("School",	8,	12,	"musical_scale","Musical Scale", string.Empty, string.Empty, true));
			arFases.Add ("swing_bridge"	,new Fase ("School",	12,	17,	"swing_bridge",	"Swing Bridge"));
			arFases.Add ("mayan_temple",new Fase ("Star",		16,	22,	"mayan_temple",	"Mayan Temple"));
			arFases.Add ("glasses",	new Fase ("School",			8,	13,	"glasses",		"Glasses"));
			arFases.Add ("one_teleport_four_buttons",new Fase ("Star",20,30,"one_teleport_four_buttons","One Teleport & 4 Buttons"));
			arFases.Add ("three_floors"	,new Fase ("Star",		19,	30,	"three_floors",	"Three Floors"));
			arFases.Add ("electric_jump",new Fase ("Star",		11,	15,	"electric_jump","Electric Jump",null,null,true));
			arFases.Add ("dragon",	new Fase ("Star",			6,	10,	"dragon",		"Dragon"));
			arFases.Add ("jumping_scalds",new Fase ("Star",		10,	15,	"jumping_scalds","Jumping Scalds"));
			arFases.Add ("portals",	new Fase ("Star",			26,	37,	"portals",		"Portals"));
			arFases.Add ("color_forms",new Fase ("Star",		8,	13,	"color_forms",	"Color Forms"));

			// rect help
			rHelp.width = Shared.gridCellW;
			rHelp.height = Shared.gridCellH;

			// Restores the last selected level index so the slider opens on that page.
			idFaseFoliShow = Shared.GetInt ("idFaseInit", 0);

			// Each level must load its saved values before the total below is computed from
			// canicasAchieved.
			foreach(var f in arFases.Values)
			{
				f.InitPlayerPrefs();
			}
			CalcTotalCanicas();

			// When started directly in a level scene, the scene name selects the current level and
			// theme. Only names present in arFases are used, so an unknown scene keeps "wake_up".
			if(Application.loadedLevelName != "menu" && arFases.ContainsKey(Application.loadedLevelName)) {
				IdStrFase = Application.loadedLevelName;
			}

			txFaseNow = Resources.Load ("Textures/Gui/txFaseNow") as Texture2D;
		}



		// Rebuilt on every Init because the grid and slider sizes come from Shared screen values.
		grid = new GridGroup (true, arFases.Count, Shared.gridLevelCols, Shared.gridLevelRows, Shared.gridCellW, Shared.gridCellH);

		sli = new Slide (
			true,
			grid.GetNumFolis (),
			new Rect (
				Shared.screenWhalf - Shared.gridLevelFoliW*0.5f, 
				Shared.gridLevelMarginTop, 
				grid.GetFoliW (), 
				grid.GetFoliH () + Shared.gridMargin
			)
		);
		// Calcular foli que ha de mostrar al principi.
		sli.IdFoliShow = grid.GetIdFoli(idFaseFoliShow);
	}

	// used by shop, to fake location and take colours from here
	public static string IdStrFase
	{
		get{return idStrFase;}
		set
		{
			idStrFase = value;
			// Throws KeyNotFoundException for a key not added in Init. The theme colour always
			// follows the level's own decoration id.
			idFase = arFases[idStrFase].id;
			IdDeco = arFases[idStrFase].GetIdDeco();
		}
	}
	// used by shop, to fake location and take colours from here
	public static int IdFase
	{
		get{return idFase;}
		set
		{
			idFase = value;
			// Maps a position to a level by dictionary enumeration order, so the order of the Add
			// calls in Init is the level order. An index outside 0..Count-1 throws.
			idStrFase = arFases.ElementAt(idFase).Key;
			IdDeco = arFases[idStrFase].GetIdDeco();
		}
	}

	public static Decoracio GetDeco()
	{

		return arDeco [idDeco];
	}

	public static Decoracio GetDeco(string _id)
	{
		return arDeco [_id];
	}

	// used by shop, to fake location and take colours from here
	public static string IdDeco
	{
		get{return idDeco;}
		set
		{
			idDeco = value;
		}
	}

	public static void Draw()
	{
		// (*) Atencio, el primer botons es crea AQUI perquè així surt per SOBRE del slider
		sli.DrawButtons();

		GUI.skin = guiSkin;
		GUI.BeginGroup (sli.rect); // slider

			GUI.BeginGroup (sli.GetRectFoli());// group del foli
			
				// PINTAR BOTONS (primer busco el foli que li toca a cadascun => IdxFolii(i)) I EN DINTRE EL DIBUJO AMB LA POSICIO (PosInFolii(i))
				// Only cells of the pages the slider may show are visited.
				i = grid.CellToDrawFirst(sli);
				while (i < grid.CellToDrawLast(sli))
				{
					// ElementAt walks the dictionary from the start, so drawing costs grows with
					// level index. The cell index equals the level index.
					f = arFases.ElementAt(i).Value;
					// rect dessde la posicio
					rHelp.x = grid.GetCellPosX(i);
					rHelp.y = grid.GetCellPosY(i);
					// dibuixar botons inside bounds
					if(sli.IsInsideBounds(rHelp))
					{
						f.Draw(rHelp,sli.GetFlagAllowInteraction());
						
						// si es el nivell que ha de sortir marc grafic
						if(i==idFaseFoliShow)
						{
							// Frames the current level with a border 2 pixels wider on each side.
							// A 100x100 cell gives a 104x104 frame at x-2, y-2.
							rHelp2 = rHelp;
							rHelp2.x -= 2;
							rHelp2.y -= 2;
							rHelp2.width += 4;
							rHelp2.height += 4;
							GUI.DrawTexture(rHelp2, txFaseNow);
							
						}
						
					}
					i++;
				}

			GUI.EndGroup();

		GUI.EndGroup();

		sli.DrawFletxa ();
	}

	// actualitza l'slide
	public static void Updatee(float posY)
	{
		sli.Updatee(Shared.screenWhalf - grid.GetFoliW()*0.5f, posY);
	}

	// Posar la bàndera de gua a un nivell
	public static void SetGua()
	{
		Stats.AddGua ();
		arFases[idStrFase].SetGua();
	}

	// Esborra el progrés guardat i reinicia totes les fases
	public static void ResetGame()
	{
		// Wipes every PlayerPrefs key, including "idFaseInit" and anything saved outside this
		// class. Then each level resets its state and the total drops to whatever canicasAchieved
		// is left.
		PlayerPrefs.DeleteAll();
		foreach(var f in arFases.Values)
		{
			f.Reset();
		}
		CalcTotalCanicas();
	}

	// status
	public static bool FlagActiu
	{
		get { return flagActiu; }
		// Also pushes the flag to the slider. FaseLoad writes the field directly, so the slider is
		// not updated there.
		set { flagActiu = value; sli.FlagActiu = value; }
	}

	public static void SetEstatMenuOnStart(uint _estat)
	{
		estatMenuOnStart = _estat;
	}

	public static void SetIdFaseFoliShow(int _id)
	{
		idFaseFoliShow = _id;
		Shared.SetInt ("idFaseInit", idFaseFoliShow);
	}

	public static uint GetEstatMenuOnStart()
	{
		return estatMenuOnStart;
	}

	public static bool GetFlagAngleAccepted()
	{
		return arFases [idStrFase].GetFlagAngleAccepted ();
	}
		// items
	public static bool FlagPlus {
		get{return arFases [idStrFase].FlagPlus;}
		set{arFases [idStrFase].FlagPlus = value;}
	}

	// click en un nivell seleccionat
	public static void FaseLoad(int id)
	{
		// Ignores clicks while inactive or while the slider disallows interaction, such as
		// mid-swipe. Clearing flagActiu blocks a second load until something sets FlagActiu again.
		if(flagActiu && sli.GetFlagAllowInteraction())
		{
			// The setter resolves the string id and theme before the index is saved and the
			// controller starts loading.
			IdFase = id;
			SetIdFaseFoliShow (IdFase);
			flagActiu = false;
			menuController.FasePreLoad();
		}
	}

	// retorna Id String del color de DECORACIO (el mateix) che ha d'aparèixer en el nivell per donar color  (DECORACIO)
	public static string GetFaseIdDeco()
	{
		return arFases [idStrFase].GetIdDeco();
	}

	// retorna Nom del nivell que ha d'apaèixer en el nivell (GUI / INITGUI)
	public static string GetFaseName()
	{
		return arFases [idStrFase].GetFullName ();
	}

	// nivells -----------------------
	// retorna bool de si el nivell "següent" el posso o no (activitat del botó)
	public static bool isNextFasePosible()
	{
		// Checks the level right after the current one in Init order. The last level has no
		// successor.
		int _idNext = idFase+1;
		bool flag = true;
		// si s'ha acabat la fase, no és vàlid
		if(_idNext>=arFases.Count)
		{
			flag = false;
		}else
		{
			f = arFases.ElementAt(_idNext).Value;
			if(f.isUnlocked() && !f.isLockedByFree())
			{
				// As a side effect, a passing check already makes the next level current. Callers
				// must not call this merely to query.
				IdFase = _idNext;
			}else
			{
				flag = false;
			}
		}

		return flag;
	}
	
	// restorna i guarda que s'ha fet el nivell i amb quants punts
	public static void SetLevelCanicasAchieved(int shots)
	{
		// Records the result for the current level, then recomputes the running total so it
		// includes the change.
		f = arFases [idStrFase];
		// faig el calcul depenent del número de tirades utilitzades	
		f.SetCanicasAchieved (shots);
		CalcTotalCanicas ();
	}
	
	// retorna bool si el número de canicas os superior que el record d'aquesta fase
	public static bool isNumCanicasImproved(int shots)
	{
		f = arFases [idStrFase];
		// Compares what these shots would earn against the stored best. An equal score does not
		// count as improved.
		if(f.NumCanicas (shots) > f.canicasAchieved)
		{
			return true;
		}
		return false;
	}

	public static int GetNumCanicasFase()
	{
		f = arFases [idStrFase];
		return f.canicasAchieved;
	}
	
	// retorna missatge inicial de la fase (si és necessari ficar-se en guih posar-ho aquí)
	public static string GetMissatgeInit()
	{
		f = arFases [idStrFase];
		return f.missatge;
	}
	// retorna missatge inicial de la fase (si és necessari ficar-se en guih posar-ho aquí)
	public static string GetMissatgeInitTx()
	{
		f = arFases [idStrFase];
		return f.missatgeTx;
	}

	// retorna true si amb la "fase" triada, s'ha de mostrar el missatge inicial
	public static bool FlagMissatgeInit
	{
		get
		{	f = arFases [idStrFase];
			// The intro message shows when either text or image is present. Null and
			// string.Empty both count as absent.
			if(!string.IsNullOrEmpty(f.missatge) || !string.IsNullOrEmpty(f.missatgeTx))
			{
				return true;
			}
			return false;
		}
	}

	public static void CalcTotalCanicas()
	{
		int total = 0;
		foreach(var f in arFases.Values)
		{
			total += f.canicasAchieved;
		}
		Fase.SetCanicasTotals (total);
	}

	public static int GetCanicasMax()
	{
		// Assumes every level offers the same per-level maximum, for example 100 levels at a
		// maximum of 3 give 300.
		return arFases.Count * Fase.GetCanicasMax ();
	}
	// retorna string número de tirades que val l'estrella
	public static string ShotsBest()
	{
		f = arFases [idStrFase];
		return f.shotsBest.ToString();
	}
	// retorna string número de tirades minimes que vull en la fase
	public static string ShotsMin()
	{
		f = arFases [idStrFase];
		// Reports one less than the loser threshold. A shotsLoser of 3 shows "2".
		return (f.shotsLoser-1).ToString();
	}
	// retorna string número de tirades que vull no passar
	public static string ShotsLose()
	{
		f = arFases [idStrFase];
		return f.shotsLoser.ToString();
	}
	
	// retorna int número de canicas segons el número de tirades que ha fet el jugador
	public static int NumCanicas(int shots)
	{
		f = arFases [idStrFase];
		return f.NumCanicas(shots);
	}

	/**
	 * Retorna true si all Id's have been won
	 * 
	 * @return
	 */
	public static bool GetAllFlagGua()
	{
		foreach(var f in arFases.Values)
		{
			if(!f.GetFlagGua())
			{
				return false;
			}
		}
		return true;
	}
}
