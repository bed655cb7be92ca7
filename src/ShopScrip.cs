/*
 * Lets each player buy at most one of each of three cards, stored in PlayerPrefs so that ownership
 * lasts across scene loads, and shows each count as "n/1". Start fills all six labels, using "0/1"
 * where a key is absent. The buy methods raise a key from 0 to 1 and refresh the labels through
 * updateUI. CardPannel reads the same keys and sets them back to 0 when a card is played.
 * startnewgame loads the scene at build index 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopScrip : MonoBehaviour
{
	public Text playerOneUnitCardTxt;
	public Text playerOneRepUpCardTxt;
	public Text playerOneRepDwnCardTxt;

	public Text playerTwoUnitCardTxt;
	public Text playerTwoRepUpCardTxt;
	public Text playerTwoRepDwnCardTxt;

	public GameObject shop;
	private AudioController audioController;
	
	// Use this for initialization
	void Start ()
	{
		//Setup all the UI and check for player prefs to see if they already have those cards
		audioController = AudioController.instance;
		// HasKey picks "0/1" for a card that was never bought, while a stored 0 from a played card
		// shows as "0/1" through GetInt.
		if (PlayerPrefs.HasKey ("P1CardUnits")) {
			playerOneUnitCardTxt.text = PlayerPrefs.GetInt ("P1CardUnits") + "/1";
		} else {
			playerOneUnitCardTxt.text = "0/1";
		}
		if (PlayerPrefs.HasKey ("P1CardRepUp")) {
			playerOneRepUpCardTxt.text = PlayerPrefs.GetInt ("P1CardRepUp") + "/1";
		} else {
			playerOneRepUpCardTxt.text = "0/1";
		}
		if (PlayerPrefs.HasKey ("P1CardRepDwn")) {
			playerOneRepDwnCardTxt.text = PlayerPrefs.GetInt ("P1CardRepDwn") + "/1";
		} else {
			playerOneRepDwnCardTxt.text = "0/1";
		}

		if (PlayerPrefs.HasKey ("P2CardUnits")) {
			playerTwoUnitCardTxt.text = PlayerPrefs.GetInt ("P2CardUnits") + "/1";
		} else {
			playerTwoUnitCardTxt.text = "0/1";
		}
		if (PlayerPrefs.HasKey ("P2CardRepUp")) {
			playerTwoRepUpCardTxt.text = PlayerPrefs.GetInt ("P2CardRepUp") + "/1";
		} else {
			playerTwoRepUpCardTxt.text = "0/1";
		}
		if (PlayerPrefs.HasKey ("P2CardRepDwn")) {
			playerTwoRepDwnCardTxt.text = PlayerPrefs.GetInt ("P2CardRepDwn") + "/1";
		} else {
			playerTwoRepDwnCardTxt.text = "0/1";
		}
	}

	public void startnewgame ()
	{
		audioController.playSoundEffect (SoundEffects.btnSound);
		// Loads by build index, so reordering the build's scene list changes which scene starts.
		Application.LoadLevel (1);
	}

	public void closeShop ()
	{
		audioController.playSoundEffect (SoundEffects.btnSound);
		shop.gameObject.SetActive (false);
	}

	public void openShop ()
	{
		audioController.playSoundEffect (SoundEffects.btnSound);
		shop.gameObject.SetActive (true);
	}

	//Some playerPref logic for buying the cards
	public void buyPlayerTwoCard (int card)
	{
		audioController.playSoundEffect (SoundEffects.btnSound);
		// card 1 raises P2CardUnits (the extra-turn event), 2 raises P2CardRepUp and 3 raises
		// P2CardRepDwn. Other values only play the sound.
		switch (card) {
		case 1:
			// The < 1 check caps each card at one. For example, a key at 0 becomes 1 and the label
			// reads "1/1", while a second purchase changes nothing and sends no event.
			if (PlayerPrefs.GetInt ("P2CardUnits") < 1) {
				PlayerPrefs.SetInt ("P2CardUnits", PlayerPrefs.GetInt ("P2CardUnits") + 1);
				updateUI ();

				GA.API.Design.NewEvent ("ExtraTurnCardPurchased");
			}
			break;
		case 2:
			if (PlayerPrefs.GetInt ("P2CardRepUp") < 1) {
				PlayerPrefs.SetInt ("P2CardRepUp", PlayerPrefs.GetInt ("P2CardRepUp") + 1);
				updateUI ();

				GA.API.Design.NewEvent ("IncreaseReputationCardPurchased");
			}
			break;

		case 3:
			if (PlayerPrefs.GetInt ("P2CardRepDwn") < 1) {
				PlayerPrefs.SetInt ("P2CardRepDwn", PlayerPrefs.GetInt ("P2CardRepDwn") + 1);
				updateUI ();

				GA.API.Design.NewEvent ("ReputationDecreaseCardPurchased");
			}
			break;
		}
	}

	/// <summary>
	/// Same card codes and cap as buyPlayerTwoCard, applied to the P1 keys.
	/// </summary>
	public void buyPlayerOneCard (int card)
	{
		audioController.playSoundEffect (SoundEffects.btnSound);
		switch (card) {
		case 1:
			if (PlayerPrefs.GetInt ("P1CardUnits") < 1) {
				PlayerPrefs.SetInt ("P1CardUnits", PlayerPrefs.GetInt ("P1CardUnits") + 1);
				updateUI ();
				GA.API.Design.NewEvent ("ExtraTurnCardPurchased");
			}
			break;
		case 2:
			if (PlayerPrefs.GetInt ("P1CardRepUp") < 1) {
				PlayerPrefs.SetInt ("P1CardRepUp", PlayerPrefs.GetInt ("P1CardRepUp") + 1);
				updateUI ();
				GA.API.Design.NewEvent ("IncreaseReputationCardPurchased");
			}
			break;

		case 3:
			if (PlayerPrefs.GetInt ("P1CardRepDwn") < 1) {
				PlayerPrefs.SetInt ("P1CardRepDwn", PlayerPrefs.GetInt ("P1CardRepDwn") + 1);
				updateUI ();
				GA.API.Design.NewEvent ("ReputationDecreaseCardPurchased");
			}
			break;
		}
	}

	/// <summary>
	/// Unlike Start, this skips missing keys and leaves those labels as they were; a key that was
	/// just bought always exists, so its label updates.
	/// </summary>
	public void updateUI ()
	{
		if (PlayerPrefs.HasKey ("P1CardUnits")) {
			playerOneUnitCardTxt.text = PlayerPrefs.GetInt ("P1CardUnits") + "/1";
		} 
		if (PlayerPrefs.HasKey ("P1CardRepUp")) {
			playerOneRepUpCardTxt.text = PlayerPrefs.GetInt ("P1CardRepUp") + "/1";
		} 
		if (PlayerPrefs.HasKey ("P1CardRepDwn")) {
			playerOneRepDwnCardTxt.text = PlayerPrefs.GetInt ("P1CardRepDwn") + "/1";
		} 

		if (PlayerPrefs.HasKey ("P2CardUnits")) {
			playerTwoUnitCardTxt.text = PlayerPrefs.GetInt ("P2CardUnits") + "/1";
		} 
		if (PlayerPrefs.HasKey ("P2CardRepUp")) {
			playerTwoRepUpCardTxt.text = PlayerPrefs.GetInt ("P2CardRepUp") + "/1";
		} 
		if (PlayerPrefs.HasKey ("P2CardRepDwn")) {
			playerTwoRepDwnCardTxt.text = PlayerPrefs.GetInt ("P2CardRepDwn") + "/1";
		} 

	}




	// Update is called once per frame
	void Update ()
	{
		
	}
}
