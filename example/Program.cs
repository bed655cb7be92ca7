// The start: a console host that does the engine's part for the game and no more. It builds the two
// scenes in code, turns each typed line into what a player does (a click, a button press, a slider
// move, a wait), runs the frame that follows and prints what the screen shows.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Takes the engine's place for the game: it registers the scene builders, loads scene 0, reads
/// commands from standard input, runs the frames that follow each one and prints the screen. The
/// tests drive the same Start, Do and Screen.
/// </summary>
public static class Program
{
	/// <summary>The loaded scene's panels and buttons, listed while they show.</summary>
	static readonly List<GameObject> panels = new List<GameObject> ();

	/// <summary>
	/// Runs until standard input ends, printing the screen once at the start and again after every
	/// command, failed ones included.
	/// </summary>
	public static void Main ()
	{
		Start ();
		Console.Write (Screen ());
		for (string line; (line = Console.ReadLine ()) != null;) {
			Console.WriteLine ("> " + line);
			try {
				Do (line);
			} catch (FormatException) {
				// A bad number from float.Parse or int.Parse lands here, and the command's frame
				// is then not run.
				Console.WriteLine ("Not a number in: " + line);
			}
			Console.Write (Screen ());
		}
	}

	/// <summary>Registers the scenes and loads scene 0, as the engine starts the game.</summary>
	public static void Start ()
	{
		// Clearing first keeps exactly two builders when Start runs again, as each game test does;
		// index 0 is the shop and 1 the map, the indexes LoadLevel takes.
		Engine.Scenes.Clear ();
		Engine.Scenes.Add (BuildShop);
		Engine.Scenes.Add (BuildGame);
		// LoadLevel only records the index; the frame that follows builds the scene and runs its
		// scripts, so without it Screen would show no scene.
		Application.LoadLevel (0);
		Engine.Frame ();
	}

	/// <summary>Does what one typed line says, then runs the frame that follows.</summary>
	public static void Do (string line)
	{
		// Runs of spaces count as one separator, so a blank line gives no words and does nothing.
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		// Screen pixels as the camera maps them, with 400 300 at the centre, under the camera's
		// own position.
		if (words [0] == "click" && words.Length == 3) {
			Engine.Click (new Vector3 (float.Parse (words [1]), float.Parse (words [2])));
		} else if (words [0] == "click" && words.Length == 2) {
			// GameObject.Find sees only objects active in the hierarchy, so a hidden object cannot
			// be clicked by name.
			GameObject target = GameObject.Find (words [1]);
			if (target == null) {
				Console.WriteLine ("Nothing named " + words [1] + " shows");
				return;
			}
			// The world position goes through the main camera, so the game's own
			// ScreenToWorldPoint maps the click back onto the object. With the camera at x -1.8
			// and size 10 (1/30 world unit a pixel), Washington at (-8, 0) becomes pixel (214,
			// 300).
			Engine.Click (Camera.main.WorldToScreenPoint (target.transform.position));
		} else if (words [0] == "slider" && words.Length == 2) {
			// As the slider's value-changed event calls ButtonTest.sliderchangetest.
			Engine.Objects.Select (o => o.GetComponent<Slider> ()).First (s => s != null).value = float.Parse (words [1]);
			// The first slider of the scene is set, shown or not, and clamps the value to the
			// range 0 to maxValue before the handler reads it.
			Press ("ButtonTest", "sliderchangetest", new string[0]);
		} else if (words [0] == "wait" && words.Length == 2) {
			// Runs frames until their summed time reaches the seconds given: at 1/64 s a frame,
			// "wait 0.5" runs 32 frames and "wait 0" none. It returns without the extra frame at
			// the end.
			for (float waited = 0; waited < float.Parse (words [1]); waited += Engine.deltaTime)
				Engine.Frame ();
			return;
		} else if (words [0].Count (c => c == '.') == 1 && words.Length <= 2) {
			string[] names = words [0].Split ('.');
			// An unknown type or method runs no frame.
			if (!Press (names [0], names [1], words.Skip (1).ToArray ()))
				return;
		} else {
			Console.WriteLine ("Unknown command: " + line);
			return;
		}
		// The game reads the held click and the slider change in this frame's Update; the click is
		// released when the frame ends.
		Engine.Frame ();
	}

	/// <summary>A button's click: calls the public method of the scene's component, as the button is wired.</summary>
	static bool Press (string type, string method, string[] args)
	{
		// Searches every object of the scene, hidden ones too, for a component whose class name
		// matches exactly, and takes the first one found.
		Component component = Engine.Objects.Select (o => o.GetComponent (type)).FirstOrDefault (c => c != null);
		// Looks for a parameterless method when there is no argument, otherwise one taking a
		// single int. GetMethod given only types finds public methods, so a private handler counts
		// as not found.
		MethodInfo handler = component?.GetType ().GetMethod (method, args.Length == 0 ? Type.EmptyTypes : new[] { typeof (int) });
		if (handler == null) {
			Console.WriteLine ("No button calls " + type + "." + method + (args.Length == 0 ? "" : " with a number"));
			return false;
		}
		try {
			// The arguments are parsed before the call, so a non-number throws FormatException out
			// to Main. An exception inside the handler is printed and still counts as pressed, so
			// the frame after it runs.
			handler.Invoke (component, args.Select (a => (object)int.Parse (a)).ToArray ());
		} catch (TargetInvocationException e) {
			Console.WriteLine (e.InnerException);
		}
		return true;
	}

	/// <summary>What the screen shows: the scene, its open panels, each showing text, the tiles, the unit markers and the sounds played since the last look.</summary>
	public static string Screen ()
	{
		// Components of type T on objects active in the hierarchy, in the order the objects were
		// made.
		IEnumerable<T> Showing<T> () where T : Component => Engine.Objects.Where (o => o.activeInHierarchy).Select (o => o.GetComponent<T> ()).Where (c => c != null);
		// Only panels active in the hierarchy are named, so a panel inside a hidden panel is left
		// out even when its own flag is on.
		string screen = "scene " + Engine.scene + ", showing: " + string.Join (", ", panels.Where (p => p.activeInHierarchy).Select (p => p.name)) + "\n";
		// Empty labels are skipped, and a label's colour is named only when it is not white.
		foreach (Text text in Showing<Text> ().Where (t => t.text != ""))
			screen += "  " + text.gameObject.name + ": " + text.text.Trim () + (text.color.Equals (Color.white) ? "" : " (" + ColorName (text.color) + ")") + "\n";
		// Red is checked first, so a tile with both logos active prints red.
		foreach (TileScript tile in Showing<TileScript> ())
			screen += "  tile " + tile.gameObject.name + ": " + (tile.isOwned ? tile.TileOwner : "not owned") + ", " + tile.unitscurrentlyon + " units, need " + tile.requireUnits + " units " + tile.requiredRep + " rep, logo "
				+ (tile.redlogo.activeSelf ? "red" : tile.bluelogo.activeSelf ? "blue" : "none") + "\n";
		foreach (UnitInfo unit in Showing<UnitInfo> ())
			screen += "  unit " + unit.gameObject.name + ": " + ColorName (unit.rend.material.color) + (unit.GetComponent<BoxCollider2D> ().enabled ? "" : ", collider off") + "\n";
		// Each source's list is emptied after printing, so the next screen shows only sounds
		// played since this one. Callers that skip Screen see the list keep growing.
		foreach (AudioSource source in Showing<AudioSource> ().Where (s => s.played.Count > 0)) {
			screen += "  sounds: " + string.Join (", ", source.played) + "\n";
			source.played.Clear ();
		}
		return screen;
	}

	/// <summary>
	/// All fields must match exactly; any other colour, however close to one of these, prints as
	/// white.
	/// </summary>
	static string ColorName (Color color) => color.Equals (Color.red) ? "red" : color.Equals (Color.blue) ? "blue" : color.Equals (Color.yellow) ? "yellow" : "white";

	/// <summary>
	/// The new object joins the loaded scene's object list as it is made. Its position is set as a
	/// world position, and the parent adds no offset.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, float x = 0, float y = 0)
	{
		GameObject made = new GameObject (name);
		made.transform.parent = parent?.transform;
		made.transform.position = new Vector3 (x, y);
		return made;
	}

	/// <summary>
	/// A Text starts empty, so the label stays out of Screen until the game gives it text.
	/// </summary>
	static Text Label (string name, GameObject parent = null) => Make (name, parent).AddComponent<Text> ();

	/// <summary>
	/// Recorded in panels so Screen can name it while it is active.
	/// </summary>
	static GameObject Panel (string name, GameObject parent, bool shown)
	{
		GameObject panel = Make (name, parent);
		panel.SetActive (shown);
		panels.Add (panel);
		return panel;
	}

	/// <summary>
	/// Each scene gets its own Audio object, and AudioController's Awake in the next frame points
	/// the static instance at it. Enum.GetNames lists names in order of value, which matches how
	/// playSoundEffect indexes the clips by (int)effect.
	/// </summary>
	static void AddAudio ()
	{
		GameObject audio = Make ("Audio");
		audio.AddComponent<AudioSource> ();
		// Blank placeholder clips, one for each sound effect.
		audio.AddComponent<AudioController> ().clips = Enum.GetNames (typeof (SoundEffects)).Select (n => new AudioClip { name = n }).ToArray ();
	}

	/// <summary>Scene 0: the shop, closed until opened, with a stock label for each card of each player.</summary>
	public static void BuildShop ()
	{
		// The frame clears only the engine's object list when a scene loads, so the old scene's
		// panels are dropped here.
		panels.Clear ();
		AddAudio ();
		// The shop panel starts hidden, and the stock labels are its children, so they show only
		// once the shop opens.
		ShopScrip shop = Make ("Shop").AddComponent<ShopScrip> ();
		shop.shop = Panel ("shop", null, false);
		shop.playerOneUnitCardTxt = Label ("playerOneUnitCardTxt", shop.shop);
		shop.playerOneRepUpCardTxt = Label ("playerOneRepUpCardTxt", shop.shop);
		shop.playerOneRepDwnCardTxt = Label ("playerOneRepDwnCardTxt", shop.shop);
		shop.playerTwoUnitCardTxt = Label ("playerTwoUnitCardTxt", shop.shop);
		shop.playerTwoRepUpCardTxt = Label ("playerTwoRepUpCardTxt", shop.shop);
		shop.playerTwoRepDwnCardTxt = Label ("playerTwoRepDwnCardTxt", shop.shop);
	}

	/// <summary>Scene 1: the map, its panels, four tiles and a unit marker for each player.</summary>
	public static void BuildGame ()
	{
		panels.Clear ();
		GameObject camera = Make ("Main Camera");
		// The tag lets Camera.main find this camera, which clicking by name depends on.
		camera.tag = "MainCamera";
		camera.AddComponent<Camera> ();
		camera.AddComponent<CameraController> ().mainCamera = camera;
		AddAudio ();

		GameObject game = Make ("Game");
		ButtonTest buttons = game.AddComponent<ButtonTest> ();
		CaptureTileManager capture = game.AddComponent<CaptureTileManager> ();
		TestTurnBase turns = game.AddComponent<TestTurnBase> ();
		CardPannel cards = game.AddComponent<CardPannel> ();
		ErrorMessages messages = game.AddComponent<ErrorMessages> ();
		// One hidden panel serves as both UiManager.TilePannle and ButtonTest.tileboard, through
		// chained assignment.
		game.AddComponent<UiManager> ().TilePannle = buttons.tileboard = Panel ("tileboard", null, false);

		// These chained assignments share one object between scripts: one current-country label,
		// one ErrorMessages and one TestTurnBase.
		turns.currentcountry = buttons.currentcountry = Label ("currentcountry");
		turns.countrysunits = Label ("countrysunits");
		turns.countryrep = Label ("countryrep");
		turns.turnstext = Label ("turnstext");
		turns.btntest = buttons;
		capture.errormessage = buttons.errormessage = cards.errormessages = messages;
		capture.testturn = cards.testtrun = turns;
		messages.displayerrortxt = Label ("displayerrortxt");
		messages.displayerrortxt.gameObject.SetActive (false);

		GameObject board = buttons.UnitBoard = Panel ("UnitBoard", null, true);
		buttons.tilename = Label ("tilename", board);
		buttons.currentowner = Label ("currentowner", board);
		buttons.reptext = Label ("reptext", board);
		buttons.unittext = Label ("unittext", board);
		buttons.requiredunits = Label ("requiredunits", board);
		// A new slider's maxValue is 1, so a value set before the game raises it is clamped to at
		// most 1.
		buttons.slid = Make ("slid", board).AddComponent<Slider> ();
		buttons.testtext = Label ("testtext", board);
		buttons.moveunitbutton = Panel ("moveunitbutton", board, true);
		buttons.surrenderwindow = Panel ("surrenderwindow", null, false);
		buttons.playersurrenderingtxt = Label ("playersurrenderingtxt", buttons.surrenderwindow);
		buttons.endgamewindow = Panel ("endgamewindow", null, false);
		buttons.playerendingtxt = Label ("playerendingtxt", buttons.endgamewindow);

		cards.cardpannle = Panel ("cardpannle", null, false);
		cards.unitcard = Panel ("unitcard", cards.cardpannle, false);
		cards.repcardUp = Panel ("repcardUp", cards.cardpannle, false);
		cards.repcardDwn = Panel ("repcardDwn", cards.cardpannle, false);

		// The arguments are name, position, owner (null for neutral), units on the tile, units
		// required and rep required. Tiles sit at least 4 world units apart, so a 1 x 1 click box
		// holds at most one of them.
		Tile ("Washington", -8, 0, "Player1", 100, 10, 1000);
		Tile ("Paris", -3, 3, null, 0, 5, 500);
		Tile ("Berlin", 1, 3, null, 0, 5, 500);
		Tile ("Moscow", 6, 0, "Player2", 100, 10, 1000);
		// Unit markers sit 3 units below their home tiles, outside the tiles' click boxes.
		Unit ("Unit1", -8, -3, "Player1");
		Unit ("Unit2", 6, -3, "Player2");
	}

	static void Tile (string name, float x, float y, string owner, int units, int requireUnits, int requiredRep)
	{
		GameObject tile = Make (name, null, x, y);
		tile.tag = "Tile";
		// The collider lets Physics2D.Raycast hit the tile at points within 0.5 of its centre.
		tile.AddComponent<BoxCollider2D> ();
		TileScript script = tile.AddComponent<TileScript> ();
		script.TileName = name;
		script.TileOwner = owner;
		// A tile counts as owned exactly when it has an owner.
		script.isOwned = owner != null;
		script.unitscurrentlyon = units;
		script.requireUnits = requireUnits;
		script.requiredRep = requiredRep;
		// Both logos are children at the tile's own position and start active; they have no
		// collider, so clicks still reach the tile.
		script.redlogo = Make ("red logo", tile, x, y);
		script.bluelogo = Make ("blue logo", tile, x, y);
	}

	static void Unit (string name, float x, float y, string owner)
	{
		GameObject unit = Make (name, null, x, y);
		// The material starts white, and Screen names whatever colour the game gives it.
		unit.AddComponent<SpriteRenderer> ();
		// The collider makes the marker clickable; the game turns it off during a move, and Screen
		// reports it as off.
		unit.AddComponent<BoxCollider2D> ();
		unit.AddComponent<UnitInfo> ().owningPlayer = owner;
	}
}
