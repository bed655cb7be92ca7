/*
 * Shows and plays the one-use cards of whichever player TestTurnBase.CurrentPlayer names. Card
 * ownership lives in PlayerPrefs keys (P1CardUnits, P1CardRepUp, P1CardRepDwn and the P2
 * versions), which the shop sets to 1. applycard changes the shared static rep or turn values,
 * sets the used key to 0 and re-populates, so that card's object hides. Opening and closing toggle
 * the static ButtonTest.menusopen flag, which checkwhosturn reads before passing the turn.
 */
using UnityEngine;

public class CardPannel : MonoBehaviour
{
	public GameObject cardpannle;
	public GameObject unitcard;
	public GameObject repcardDwn;
	public GameObject repcardUp;
	public TestTurnBase testtrun;
	public ErrorMessages errormessages;

	private AudioController audioController;

	// Use this for initialization
	void Start ()
	{
		// Cached here, so every handler below depends on Start having run before it is clicked.
		audioController = AudioController.instance;
	}

	//Handles the opening and closing right now but can be split up

	public void opencardpannle ()
	{
		audioController.playSoundEffect (SoundEffects.btnSound);
		// Only opens when the shared flag is clear, so a second menu can't open over this one; the
		// click sound plays either way.
		if (!ButtonTest.menusopen) {
			ButtonTest.menusopen = true;
			cardpannle.SetActive (true);
			populatecardpannle ();
		}
	}

	public void closecardpannle ()
	{
		audioController.playSoundEffect (SoundEffects.btnSound);
		// Cleared without checking who set it, which lets checkwhosturn pass turns again.
		ButtonTest.menusopen = false;
		cardpannle.SetActive (false);

	}

	//Take in a int for to eaisly call different effects
	// get the current player and applies the effect to them
	public void applycard (int card)
	{
		audioController.playSoundEffect (SoundEffects.btnSound);
		// card 1 lowers the opponent's rep by 1000, card 2 adds one turn to noturns, and card 3
		// raises the current player's rep by 1000. Any other value only plays the sound and
		// refreshes the panel.
		switch (card) {
		case 1:
			if (TestTurnBase.CurrentPlayer == "Player1") {
				//drop player2s rep
				TestTurnBase.playerTwoRep -= 1000;
				//set player 1s card to be 0 so he cant use it until again 
				PlayerPrefs.SetInt ("P1CardRepDwn", 0);

				GA.API.Design.NewEvent ("ReputationDecreaseCardUsed");
			} else if (TestTurnBase.CurrentPlayer == "Player2") {
				TestTurnBase.playerOneRep -= 1000;
				PlayerPrefs.SetInt ("P2CardRepDwn", 0);

				GA.API.Design.NewEvent ("ReputationDecreaseCardUsed");
			}
			errormessages.showcardtext (2);
			break;
		case 2:
			if (TestTurnBase.CurrentPlayer == "Player1") {
				// handleendturn resets noturns to 1, so the extra turn only counts within the
				// current turn.
				TestTurnBase.noturns++;
				PlayerPrefs.SetInt ("P1CardUnits", 0);

				GA.API.Design.NewEvent ("ExtraTurnCardUsed");
			} else if (TestTurnBase.CurrentPlayer == "Player2") {
				TestTurnBase.noturns++;
				PlayerPrefs.SetInt ("P2CardUnits", 0);

				GA.API.Design.NewEvent ("ExtraTurnCardUsed");
			}
			errormessages.showcardtext (1);
			break;
		case 3:
			if (TestTurnBase.CurrentPlayer == "Player1") {
				TestTurnBase.playerOneRep += 1000;
				PlayerPrefs.SetInt ("P1CardRepUp", 0);

				GA.API.Design.NewEvent ("IncreaseReputationCardUsed");
			} else if (TestTurnBase.CurrentPlayer == "Player2") {
				TestTurnBase.playerTwoRep += 1000;
				PlayerPrefs.SetInt ("P2CardRepUp", 0);

				GA.API.Design.NewEvent ("IncreaseReputationCardUsed");
			}
			errormessages.showcardtext (3);
			// updatetext also copies the new rep into CurrentPlayerRep, which CheckIfcanmove
			// compares against each tile's requiredRep.
			testtrun.updatetext ();
			break;
		}
		// Re-reads PlayerPrefs so the card just set to 0 hides at once.
		populatecardpannle ();
	}

	//populates the card pannel 
	public void populatecardpannle ()
	{
		// A card shows only when its key holds a value above 0. A missing key reads as 0, so a
		// card that was never bought stays hidden; if CurrentPlayer is neither name, nothing
		// changes.
		if (TestTurnBase.CurrentPlayer == "Player1") {
			if (PlayerPrefs.GetInt ("P1CardUnits") > 0) {
				unitcard.SetActive (true);
			} else {
				unitcard.SetActive (false);
			}
			if (PlayerPrefs.GetInt ("P1CardRepUp") > 0) {
				repcardUp.SetActive (true);
			} else {
				repcardUp.SetActive (false);
			}
			if (PlayerPrefs.GetInt ("P1CardRepDwn") > 0) {
				repcardDwn.SetActive (true);
			} else {
				repcardDwn.SetActive (false);
			}
		}

		if (TestTurnBase.CurrentPlayer == "Player2") {
			if (PlayerPrefs.GetInt ("P2CardUnits") > 0) {
				unitcard.SetActive (true);
			} else {
				unitcard.SetActive (false);
			}
			if (PlayerPrefs.GetInt ("P2CardRepUp") > 0) {
				repcardUp.SetActive (true);
			} else {
				repcardUp.SetActive (false);
			}
			if (PlayerPrefs.GetInt ("P2CardRepDwn") > 0) {
				repcardDwn.SetActive (true);
			} else {
				repcardDwn.SetActive (false);
			}
		}
	}

	// Update is called once per frame
	void Update ()
	{
		
	}
}
