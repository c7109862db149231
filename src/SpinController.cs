/*
 * Hides the black background, destroys every object tagged Aq_Finish, and turns the box colliders
 * of the UIManager's buttons back on.
 */
using UnityEngine;

public class SpinController : MonoBehaviour{

	
	private void Close_All_Dialog(){

		GameObject.Find( "BlackBg" ).SetActive( false );
		GameObject[] theButtons = GameObject.FindGameObjectsWithTag ("Aq_Finish");
		foreach (GameObject each in theButtons)
		{

			Destroy(each);
		}
		foreach(GameObject each in GameObject.Find( "UIManager" ).transform.GetComponent<UIManager>().Buttons){
			
			each.GetComponent<BoxCollider>().enabled = true;
		}

	}
}
