using UnityEngine;
using UnityEngine.UI;

//Page that holds the UI logic or all that is needed 
public class UiManager : MonoBehaviour
{
	//interation pannel for when they click on the unit
	public GameObject TilePannle;
	
	// Use this for initialization
	void Start ()
	{
	}

	//handles the opening and closeing of the pannells

	public void openTileScript ()
	{
		TilePannle.SetActive (true);
	}

	public void closeTileScript ()
	{
		TilePannle.SetActive (false);
	}

	// Update is called once per frame
	void Update ()
	{
		
	}
}
