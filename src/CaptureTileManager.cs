using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Resolves a move of some units onto a tile and returns whether the move went through. Tile
/// counts, player totals and reputation are changed in place before it returns.
/// </summary>
public class CaptureTileManager : MonoBehaviour
{
	[SerializeField]
	private int requiredUnits;

	[SerializeField]
	private int requiredReputation;

	public ErrorMessages errormessage;

	public TestTurnBase testturn;

	bool hasowner;

	/// <summary>
	/// Ownership is compared by the strings "Player1" and "Player2", so TileOwner and
	/// TestTurnBase.CurrentPlayer must use exactly those values.
	/// </summary>
	public bool CheckIfcanmove (GameObject testtile,int units,GameObject oldtile)
	{
		TileScript tempscript = testtile.GetComponent<TileScript> ();


		/* Here is a lot of math this code handles the attacking of tiles
		 * first it checks if there a owner other then the person moveing
		 *		If there is a owner and that owner is not the same as the person moveing it doesn't 
		 * 		immediatly add the tiles but intead check to see if the moveing player has enouogh 
		 * 		units or reputation to capture it by checking the tiles requirnments stored
		 * 		if enough units and rep are there then lets engage battle!
		 * 		it first checks to see if there is a unit currently on the tile
		 * 		 -if yes then check your unit ammount vs the enermes
		 * 		 	-if your units are bigger the the enermes then they lose units, you take that tile and
		 * 			except your tile to then require more units for other attacks
		 * 		 	-if enermy units are bigger then it takes a amount of units then displays to the player how
		 * 			many units it lost
		 * 		OR there is no units on it and it simply handles the switching of the tile
		 * 
		 */
		if (tempscript.isOwned && TestTurnBase.CurrentPlayer != tempscript.TileOwner) {
			// Requirements are checked against TestTurnBase.CurrentPlayerRep, a cached copy that
			// is only refreshed by checkwhosturn and updatetext.
			if (tempscript.requireUnits <= units && tempscript.requiredRep <= TestTurnBase.CurrentPlayerRep) {

				//check if there are units on tiles aready
				if (tempscript.unitscurrentlyon > 0) {
					//if units are greater then enermy take over tile
					if (units > tempscript.unitscurrentlyon) {

						//if old person is player two give back rep to player one
						if (tempscript.TileOwner == "Player2") {

							//switch Tile Owner
							tempscript.TileOwner = "Player1";
							//remove units from old tile
							oldtile.GetComponent<TileScript> ().unitscurrentlyon -= units;
							//remove last people on tile units
							TestTurnBase.playerTwoUnits -= tempscript.unitscurrentlyon;
							//Take rep from player 2 and give it to player 1
							TestTurnBase.playerTwoRep -= 500;
							// A won battle moves 500 rep between the players, so the sum of both
							// players' rep stays the same.
							TestTurnBase.playerOneRep += 500;
							//show the user how many units they defeated
							errormessage.showmoveresult (tempscript.unitscurrentlyon, 2);
							//take away enermes units, currently on tile
							tempscript.unitscurrentlyon = 0;
							//add the amount of units you moved to this tile
							tempscript.unitscurrentlyon += units;
							//add 500 more to the tile requirment
							tempscript.requiredRep += 500;

							// The tile's unit count is now the attacking units only. Its rep
							// requirement rises by 500, so a tile at 1000 needs 1500 to be taken
							// again.
							return true;

						} 
						//if old person is player one give back rep to player two
						else if (tempscript.TileOwner == "Player1") {

							tempscript.TileOwner = "Player2";
							oldtile.GetComponent<TileScript> ().unitscurrentlyon -= units;
							// This subtraction has to come before unitscurrentlyon is reset below,
							// or the loser would lose no units.
							TestTurnBase.playerOneUnits -= tempscript.unitscurrentlyon;

							TestTurnBase.playerTwoRep += 500;
							TestTurnBase.playerOneRep -= 500;

							errormessage.showmoveresult (tempscript.unitscurrentlyon, 2);

							tempscript.unitscurrentlyon = 0;
							tempscript.unitscurrentlyon += units;
							tempscript.requiredRep += 500;

							return true;

						}
					} 
					//if your units are less lose units and increase rep to the tile owner
					else if (units < tempscript.unitscurrentlyon) {
						//check if the owner is player 2
						if (tempscript.TileOwner == "Player2") {
							//give player two rep
							tempscript.TileOwner = "Player2";
							// In a lost attack the owner and the tile's units stay the same. Only
							// the attacker's rep and units fall.
							TestTurnBase.playerTwoRep += 500;
							TestTurnBase.playerOneRep -= 500;
							// The attacker loses the units sent, from its total and its source tile.
							TestTurnBase.playerOneUnits -= units;
							errormessage.showmoveresult (units, 3);
							//removed the units from the old tile
							oldtile.GetComponent<TileScript> ().unitscurrentlyon -= units;

							return true;

						}
						//check if the owner is player 1
						else if (tempscript.TileOwner == "Player1") {
							//give player one rep
							tempscript.TileOwner = "Player1";
							TestTurnBase.playerTwoRep -= 500;
							TestTurnBase.playerOneRep += 500;

							TestTurnBase.playerTwoUnits -= units;

							errormessage.showmoveresult (units, 3);

							//removed the units from the old tile
							oldtile.GetComponent<TileScript> ().unitscurrentlyon -= units;

							return true;
						}
					} 
					else if (units == tempscript.unitscurrentlyon) {
						// A draw changes nothing and does not return here, so it falls through to
						// the final return true.
						errormessage.setmessage (3);
					}

				}
				//otherwise not units are on the tile take it over
				else {
					// A tile that is owned but empty changes owner for a 200 rep transfer instead
					// of 500.
					if (tempscript.TileOwner == "Player2") {
						tempscript.TileOwner = "Player1";

						oldtile.GetComponent<TileScript> ().unitscurrentlyon -= units;
						tempscript.unitscurrentlyon += units;
						errormessage.showmoveresult (units, 4);
						TestTurnBase.playerTwoRep -= 200;
						TestTurnBase.playerOneRep += 200;
						tempscript.requiredRep += 500;
						print ("is owner");
						return true;

					} else if (tempscript.TileOwner == "Player1") {
						tempscript.TileOwner = "Player2";

						oldtile.GetComponent<TileScript> ().unitscurrentlyon -= units;
						tempscript.unitscurrentlyon += units;
						TestTurnBase.playerTwoRep += 200;
						TestTurnBase.playerOneRep -= 200;
						errormessage.showmoveresult (units, 4);
						tempscript.requiredRep += 500;

						print ("is owner");
						return true;

					}
				}
			} else {
				errormessage.setmessage (1);
				return false;
			}
		} 
		//if the moveing player is already the owner of the tile
		else if (tempscript.isOwned && TestTurnBase.CurrentPlayer == tempscript.TileOwner) {
			// Moving onto your own tile skips the unit and rep requirements.
			oldtile.GetComponent<TileScript> ().unitscurrentlyon -= units;
			tempscript.unitscurrentlyon += units;
			errormessage.showmoveresult (units, 1);
			print ("is owner");
			return true;
		}
		//other wise handle if there is no tile owner
		if (tempscript.requireUnits <= units && tempscript.requiredRep <= TestTurnBase.CurrentPlayerRep) {
			if (!tempscript.isOwned) {
				// A first capture creates 500 rep for the capturer and takes none from the other
				// player.
				tempscript.TileOwner = TestTurnBase.CurrentPlayer;
				oldtile.GetComponent<TileScript> ().unitscurrentlyon -= units;
				tempscript.unitscurrentlyon += units;
				errormessage.showmoveresult (units, 4);
				tempscript.isOwned = true;
				tempscript.requiredRep += 500;

				//Only add rep if there is no tile owner
				if (TestTurnBase.CurrentPlayer == "Player1") {
					TestTurnBase.playerOneRep += 500;
				} else if (TestTurnBase.CurrentPlayer == "Player2") {
					TestTurnBase.playerTwoRep += 500;
				}

				print ("is owner");
				return true;

			}
		} else {
			errormessage.setmessage (1);
			return false;
		}
		// Reached only when a draw or an unrecognised owner string falls through.
		return true;
	}
}
