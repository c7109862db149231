/*
 * Shows the saved Gems count in a tk2dTextMesh and exposes itself through
 * AppController.numberOfCoins.
 */
using UnityEngine;

public class NumberOfCoins : MonoBehaviour 
{
	public NumberOfCoins ()
	{
	}

	// Use this for initialization
	void Start () 
	{
		AppController.numberOfCoins = this;
		UpdateCoinsText();
	}
	
	public void UpdateCoinsText ()
	{
		// An unset Gems key displays as 0.
		gameObject.GetComponent<tk2dTextMesh>().text = PlayerPrefs.GetInt( "Gems" ) + "";
	}
}
