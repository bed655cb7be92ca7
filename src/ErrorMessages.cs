using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Briefly shows a single status line for move results, errors and card effects.
/// </summary>
public class ErrorMessages : MonoBehaviour
{
	public Text displayerrortxt;

	/// <summary>
	/// Shows the text for 0.6 seconds. Overlapping coroutines can hide a newer message early,
	/// because each one turns the same Text off.
	/// </summary>
	private IEnumerator waitforupdate (string messagetype)
	{
		displayerrortxt.gameObject.SetActive (true);
		displayerrortxt.text = messagetype;
		yield return new WaitForSeconds (0.6f);
		displayerrortxt.gameObject.SetActive (false);
	}

	/// <summary>
	/// Cases 1 and 2 keep whatever colour the previous message set.
	/// </summary>
	public void setmessage (int messagetype)
	{
		switch (messagetype) {
		case 1:
			string Erormessage = "Not Enought Units/Rep";
			StartCoroutine (waitforupdate (Erormessage));
			break;
		case 2:
			string erormessage1 = "Out of turns";
			StartCoroutine (waitforupdate (erormessage1));
			break;
		case 3:
			string errormessage3 = "Battle Was A Draw ";
			displayerrortxt.color = Color.yellow;
			StartCoroutine (waitforupdate (errormessage3));
			break;
		}


	}

	public void showcardtext (int tempint)
	{
		displayerrortxt.color = Color.yellow;
		switch (tempint) {
		case 1:
			string erormessage4 = "             Extra Turn";
			StartCoroutine (waitforupdate (erormessage4));
			break;
		case 2:
			string erormessage5 = "Reducing Enemy Rep";
			StartCoroutine (waitforupdate (erormessage5));
			break;
		case 3:
			string errormessage6 = "         Increased Rep";
			StartCoroutine (waitforupdate (errormessage6));
			break;
		}


	}

	public void showunitsmoved (float unitamount)
	{
		string erormessage2 = "Moveing " + unitamount + " Units";
		displayerrortxt.color = Color.yellow;
		StartCoroutine (waitforupdate (erormessage2));

	}

	public void showmoveresult (float unitamount, int tempint)
	{
		switch (tempint) {
		case 1:
			string erormessage2 = "Moved " + unitamount.ToString ();
			displayerrortxt.color = Color.yellow;
			StartCoroutine (waitforupdate (erormessage2));
			break;
		case 2:
			string erormessage3 = "Defeated " + unitamount;
			displayerrortxt.color = Color.yellow;
			StartCoroutine (waitforupdate (erormessage3));
			break;
		case 3:
			string erormessage4 = "Lost " + unitamount;
			displayerrortxt.color = Color.red;
			StartCoroutine (waitforupdate (erormessage4));
			break;
		case 4:
			string errormessage1 = "Captured With " + unitamount;
			displayerrortxt.color = Color.yellow;
			StartCoroutine (waitforupdate (errormessage1));
			break;
		}
	}
}
