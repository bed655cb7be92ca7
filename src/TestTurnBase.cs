using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the match state in static fields, so the state is shared by all instances and outlives
/// scene reloads; confirmendgameload resets only the units and rep.
/// </summary>
public class TestTurnBase : MonoBehaviour
{
	//This string is the name of the country that is being game is played as
	public string playerOne = "America";
	public string PlayerOneName = "America";

	public string PlayerTwoName = "Russia";
	public string playerTwo = "Russia";

	//these two units hold the soldiers of the players
	public static int playerOneUnits = 100;
	public  static int playerTwoUnits = 100;

	//These will hold the players rep amounts
	public static int playerOneRep = 1000;
	public static int playerTwoRep = 1000;

	//the Text values that display on UI
	public Text currentcountry;
	public Text countrysunits;
	public Text countryrep;

	//This will hold the values of the current player
	public static int CurrentPlayerUnits;
	public static int CurrentPlayerRep;

	//This Holds the current players turn
	public static string CurrentPlayer = "Player1";
	//And bool to end the players turn
	/// <summary>
	/// Set by checkwhosturn and never cleared, so once set UnitInfo resets turns on every frame.
	/// </summary>
	public static bool endturn;

	//no of turns allows players to make multipul moves
	public static int noturns = 1;

	public ButtonTest btntest;

	public Text turnstext;

	//gameobjec array for bonus tiles -not using
	public GameObject[] BonusTiles = new GameObject[6];

	// Use this for initialization
	void Start ()
	{
		//start of the game intilisizing the values for UI and values for units/rep
		currentcountry.text = playerOne.ToString ();
		countrysunits.text = "Units: " + playerOneUnits.ToString ();
		countryrep.text = "Rep: " + playerOneRep.ToString ();
		CurrentPlayerRep = playerOneRep;
		CurrentPlayerUnits = playerOneUnits;
	}
	//Update the number of turns
	void Update ()
	{
		turnstext.text = "Turns:" + noturns;

	}

	//Little Function to check the current player and changing the players values
	//handles also checking if there are not Units left - if player doesnt have it they loose
	public void checkwhosturn ()
	{
		// A turn cannot end while a menu panel is open.
		if (!ButtonTest.menusopen) {

			if (CurrentPlayer == "Player1") {
				// The incoming player's stats are passed in, so the UI shows the player whose turn
				// is starting.
				handleendturn (PlayerTwoName, playerTwoUnits, playerTwoRep);
				CurrentPlayer = "Player2";
				CurrentPlayerRep = playerTwoRep;
				CurrentPlayerUnits = playerTwoUnits;
			} else if (CurrentPlayer == "Player2") {
				handleendturn (PlayerOneName, playerOneUnits, playerOneRep);
				CurrentPlayer = "Player1";
				CurrentPlayerRep = playerOneRep;
				CurrentPlayerUnits = playerOneUnits;
			}

			print (playerOneRep);
		}
	}

	//easier to handle UI updating functions 
	public void handleendturn (string country, int units, int rep)
	{
		// The loss check happens at every turn change for both players. If both players are at 0
		// or below, Endgamereload is called twice.
		if (playerOneUnits <= 0) {
			btntest.Endgamereload (2);

			GA.API.Design.NewEvent ("Player 2 Wins");
		}
		if (playerTwoUnits <= 0) {
			btntest.Endgamereload (1);

			GA.API.Design.NewEvent ("Player 1 Wins");
		}

		endturn = true;
		// Any extra turns that were not used are dropped.
		noturns = 1;
		currentcountry.text = country;
		countrysunits.text = "Units: " + units.ToString ();
		countryrep.text = "Rep: " + rep.ToString ();

	}

	/// <summary>
	/// Refreshes the current player's rep cache but not CurrentPlayerUnits.
	/// </summary>
	public void updatetext ()
	{
		if (CurrentPlayer == "Player1") {
			countrysunits.text = "Units: " + playerOneUnits.ToString ();
			countryrep.text = "Rep: " + playerOneRep.ToString ();
			CurrentPlayerRep = playerOneRep;
		} else if (CurrentPlayer == "Player2") {

			countrysunits.text = "Units: " + playerTwoUnits.ToString ();
			countryrep.text = "Rep: " + playerTwoRep.ToString ();
			CurrentPlayerRep = playerTwoRep;

		}
	}
}
