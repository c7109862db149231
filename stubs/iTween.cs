// Stand-in for the iTween tween library, which no registry serves: MoveTo alone, with the linear ease
// and the pingPong loop. It really moves the object, as a component that the frame loop updates.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear
	}

	public enum LoopType
	{
		pingPong
	}

	Vector3 from;
	Vector3 to;
	float time;
	bool pingPong;
	float elapsed;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	// Moves the object from where it stands to "position", or to "x" and "y" where given, in "time"
	// seconds; linear is the only ease, so "easetype" changes nothing.
	public static void MoveTo(GameObject target, Hashtable args)
	{
		Vector3 to = args.Contains("position") ? (Vector3)args["position"] : target.transform.position;
		if (args.Contains("x"))
			to.x = Convert.ToSingle(args["x"]);
		if (args.Contains("y"))
			to.y = Convert.ToSingle(args["y"]);
		iTween tween = target.AddComponent<iTween>();
		tween.from = target.transform.position;
		tween.to = to;
		tween.time = Convert.ToSingle(args["time"]);
		tween.pingPong = args["looptype"] is LoopType.pingPong;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float t = elapsed / time;
		// pingPong runs to the target and back again, over and over; otherwise the tween stops there.
		t = pingPong ? 1 - Math.Abs(t % 2 - 1) : Math.Min(t, 1);
		transform.position = new Vector3(from.x + (to.x - from.x) * t, from.y + (to.y - from.y) * t, from.z + (to.z - from.z) * t);
	}
}
