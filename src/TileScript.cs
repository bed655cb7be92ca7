using UnityEngine;

/// <summary>
/// Per-tile state used by CaptureTileManager. TileOwner is "Player1" or "Player2" and only counts
/// while isOwned is true.
/// </summary>
public class TileScript : MonoBehaviour
{
	//Tileowner holds the string name of the tile owner
	public string TileOwner;
	//TileName holds the name of what is suppose to be on the tile
	public string TileName;
	//holds the required rep nedd to attack this tile
	public int requiredRep;
	//holds the required units needed to attack this tile
	public int requireUnits;
	//holds the current units on the tile
	public int unitscurrentlyon;
	//gameobject that is current on the tile //not used
	public GameObject controllingunit;
	//returns if the tile has a owner
	public bool isOwned;

	public GameObject redlogo;
	public GameObject bluelogo;

	//if the tile is suppose to give of a bouns - not used
	public bool isBonusTile;


	void Start ()
	{
		
	}

	//update the images on the tile for red and blue symbols
	void Update ()
	{
		if (isOwned) {
			if (TileOwner == "Player1") {

				redlogo.SetActive (true);
				bluelogo.SetActive (false);
			} 
			if (TileOwner == "Player2") {

				redlogo.SetActive (false);
				bluelogo.SetActive (true);
			}
		} else {
			redlogo.SetActive (false);
			bluelogo.SetActive (false);
		}
	}

	//bouns stuff not used
	public void BonusTileEffect ()
	{
		if (isOwned) {
			if (TileOwner == "Player1") {

			} 
			if (TileOwner == "Player2") {

			}

		} else {
			redlogo.SetActive (false);
			bluelogo.SetActive (false);
		}
	}
}
