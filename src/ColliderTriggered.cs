/*
 * Logs each 2D collision and keeps, in one static field shared by every instance, the name of the
 * last object hit.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class ColliderTriggered:MonoBehaviour
{
	public static string lastCollisionIsWith;



	void Start()
	{
	}

	void Update()
	{
	}



	void OnCollisionEnter2D(Collision2D coll)
	{
		Debug.Log("Collided Object Name "+coll.gameObject.name+ " : My Name is : "+gameObject.name);
		// Stores this object's own name, not the other collider's.
		lastCollisionIsWith = gameObject.name;

	}

}
