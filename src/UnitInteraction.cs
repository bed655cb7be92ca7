using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds references only and has no behaviour.
/// </summary>
public class UnitInteraction : MonoBehaviour
{
    //interation pannel for when they click on the unit
    public UiManager uimanager;
      //temp
	public GameObject tempplayer;
	
	void Start ()
	{
	}
	
	void Update ()
	{
	}
}
