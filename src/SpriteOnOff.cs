/*
 * Blinks this object's SpriteRenderer, or its UI Image when it has no SpriteRenderer, by flipping
 * enabled at a fixed or random interval, starting from OnEnable.
 */
using UnityEngine;
using System.Collections;

public class SpriteOnOff : MonoBehaviour 

{

	public bool onOffRandomly; 
	[Range(0.0F,5.0F)]
	public float onOffAfterTime=1;
	public float minRange=0.2f;
	public float maxRange=0.8f;
	
	void OnEnable () 
	{
		
		if (onOffRandomly) 
		{
			
			// The float overload includes both ends, so by default the interval is 0.2 to 0.8
			// seconds, picked once per enable.
			onOffAfterTime = Random.Range (minRange, maxRange);
			
		}
		StartCoroutine (ChangeSprite ());
		
	}
	
	public IEnumerator ChangeSprite()    //sprite change with coroutine
	{
		while (true) 
		{
			
			
			if (gameObject.GetComponent<SpriteRenderer> () != null) 
			{
				if (gameObject.GetComponent<SpriteRenderer> ().enabled == false) 
				{
					gameObject.GetComponent<SpriteRenderer> ().enabled = true;
				} else {
					gameObject.GetComponent<SpriteRenderer> ().enabled = false;
					
				}
				
				yield return new WaitForSeconds (onOffAfterTime);
			} else {
				
				if (gameObject.GetComponent<UnityEngine.UI.Image> ().enabled == false) 
				{
					gameObject.GetComponent<UnityEngine.UI.Image> ().enabled = true;
				} else {
					gameObject.GetComponent<UnityEngine.UI.Image> ().enabled = false;
					
				}
				
				yield return new WaitForSeconds (onOffAfterTime);
				
				
				
			}
		}
	}
}
