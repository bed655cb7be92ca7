/*
 * Shows short status text in a single UI Text for 0.6 seconds, started as a coroutine. Each public
 * method maps an int code to a message and mostly sets the text colour first.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ErrorMessages : MonoBehaviour
{
	public Text displayerrortxt;

	/// <summary>
	/// Scaled time is used, and all calls share one object, so an older coroutine can hide a newer
	/// message early.
	/// </summary>
	private IEnumerator waitforupdate (string message)
	{
		displayerrortxt.gameObject.SetActive (true);
		displayerrortxt.text = message;
		yield return new WaitForSeconds (0.6f);
		displayerrortxt.gameObject.SetActive (false);
	}

	public void setmessage (int messagetype)
	{
		switch (messagetype) {
		// Cases 1 and 2 set no colour, so they keep the last message's colour.
		case 1:
			StartCoroutine (waitforupdate ("Not Enought Units/Rep"));
			break;
		case 2:
			StartCoroutine (waitforupdate ("Out of turns"));
			break;
		case 3:
			displayerrortxt.color = Color.yellow;
			StartCoroutine (waitforupdate ("Battle Was A Draw "));
			break;
		}


	}

	public void showcardtext (int card)
	{
		displayerrortxt.color = Color.yellow;
		switch (card) {
		case 1:
			StartCoroutine (waitforupdate ("             Extra Turn"));
			break;
		case 2:
			StartCoroutine (waitforupdate ("Reducing Enemy Rep"));
			break;
		case 3:
			StartCoroutine (waitforupdate ("         Increased Rep"));
			break;
		}


	}

	public void showunitsmoved (float unitamount)
	{
		displayerrortxt.color = Color.yellow;
		StartCoroutine (waitforupdate ("Moveing " + unitamount + " Units"));

	}

	/// <summary>
	/// result 1 is moved, 2 defeated, 3 lost in red and 4 captured; other values show nothing.
	/// </summary>
	public void showmoveresult (float unitamount, int result)
	{
		switch (result) {
		case 1:
			displayerrortxt.color = Color.yellow;
			StartCoroutine (waitforupdate ("Moved " + unitamount.ToString ()));
			break;
		case 2:
			displayerrortxt.color = Color.yellow;
			StartCoroutine (waitforupdate ("Defeated " + unitamount));
			break;
		case 3:
			displayerrortxt.color = Color.red;
			StartCoroutine (waitforupdate ("Lost " + unitamount));
			break;
		case 4:
			displayerrortxt.color = Color.yellow;
			StartCoroutine (waitforupdate ("Captured With " + unitamount));
			break;
		}
	}
}
