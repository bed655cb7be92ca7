using UnityEngine;

/// <summary>
/// Unit marker. Any owner other than "Player1" is drawn blue.
/// </summary>
public class UnitInfo : MonoBehaviour
{
	//Owning player is a string of the parent/ owner of this unit
	public string owningPlayer;
	//Image
	public Renderer rend;

	//Unit amount that this has
	public int UnitAmount = 100;
	//No of turns this can have
	public int turns = 1;
	//currnetly moveing
	public static bool moveingone;
	//the last tile it moved to 
	public GameObject lasttilevisted;

	//These two functions alter the color based on the owning player
	public void Start ()
	{
		rend = GetComponent<SpriteRenderer> ();
	}

	//handles the colors based if they are one or two also as well as handles the bool that turns off the collider 
	//quick fix that fixed the problem of switching all the images once clicked on, but is a bit hackish

	public void Update ()
	{
		// While any unit is moving, every unit's collider is off, so no other unit can be clicked.
		if (moveingone) {
			GetComponent<BoxCollider2D> ().enabled = false;
		} else {
			GetComponent<BoxCollider2D> ().enabled = true;
		}
		if (TestTurnBase.endturn) {
			turns = 1;
		}
		if (owningPlayer == "Player1")
			rend.material.color = Color.red;
		else
			rend.material.color = Color.blue;
	}
}
