/*
 * Turns this object about z through a random number of full turns plus a random item offset, eased
 * by an animation curve over that many seconds. StartSpinning launches the coroutine, and the
 * spinning flag blocks a new spin until it ends. The ColliderTriggered value is then added to
 * stored coins and gems.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SpinWheel : MonoBehaviour
{
	private bool spinning;
	[SerializeField]
	private int minTimeRange=1; //setting minimum time
	[SerializeField]
	private int maxTimeRange=4;
	[SerializeField]
	private float anglePerItem;
	private int randomTime;
	private int itemNumber;
	public List <int> prize;
	public List <AnimationCurve> animationCurves;
	
	// Use this for initialization
	void Start()
	{
		spinning = false;
		// Integer division: 8 prizes give 45 degrees per item, 7 give 51.
		anglePerItem = 360 / prize.Count;



	}
	
	// Update is called once per frame
	void Update()
	{
	}
	
	
	
	IEnumerator SpinTheWheel(float time, float maxAngle)
	{
		spinning = true;
		float timer=0.0f;
		float startAngle = transform.eulerAngles.z;
		// The angle becomes relative to the start, e.g. start 30 and target 765 give 735 of
		// travel.
		maxAngle = maxAngle - startAngle;
		int animationCurveNumber = 3;
		while(timer < time)
		{
			// Curve index 3 is fixed, so the list needs at least four curves.
			float angle = maxAngle * animationCurves[animationCurveNumber].Evaluate(timer / time);
			transform.eulerAngles = new Vector3(0.0f,0.0f,angle + startAngle);
			PlayerPrefs.SetInt ("ResetTime", 1);
			PlayerPrefs.Save ();
			timer += Time.deltaTime;
			yield return 0;
		}
		spinning = false;
		
		
		Debug.Log ("Last Collision is With Prize Given is : "+ColliderTriggered.lastCollisionIsWith);
		
		PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt("TotalCoins")+System.Convert.ToInt32(ColliderTriggered.lastCollisionIsWith));
		PlayerPrefs.SetInt ("Gems", PlayerPrefs.GetInt("Gems")+System.Convert.ToInt32(ColliderTriggered.lastCollisionIsWith));
		PlayerPrefs.Save ();
		GameObject.Find ("NumberOfCoins").GetComponent<tk2dTextMesh>().text = PlayerPrefs.GetInt ("Gems").ToString ();
		
	}
	
	public void StartSpinning()
	{
		if(!spinning)
		{
			
			//generate the random time and the itemNumber
			randomTime = Random.Range (minTimeRange, maxTimeRange);
			// The int overload excludes the upper bound, so this is 0 to prize.Count-1 and
			// randomTime never reaches maxTimeRange.
			itemNumber = Random.Range(0,prize.Count);
			
			//calculating the max angle that it should spin
			float  maxAngle = (360 * randomTime + (itemNumber * anglePerItem));
			
			StartCoroutine(SpinTheWheel( randomTime, maxAngle));
		}
	}
	
}
