/*
 * Resets purchase preferences on start and loads the game or spin scene.
 */
using UnityEngine;
using UnityEngine.UI;


public class MainMenuButtons : MonoBehaviour 
{
	public MainMenuButtons ()
	{
	}

	
	void Start () 
	{
		// Overwrites any earlier purchase values every time this object starts.
		PlayerPrefs.SetInt( "Purchased", 1 );
		PlayerPrefs.SetInt( "PurchasedAmount",0 );
		PlayerPrefs.Save();
	}

	
	void Update () 
	{
	
	}
	
	
	void Load_GamePlay()
	{
		Application.LoadLevel( "game" );
	}
	
	
	void SpinScene()
	{
		Application.LoadLevel( "SpinScene" );
	}

}
