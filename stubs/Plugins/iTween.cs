// Stands in for the iTween animation plug-in: Hash and a ShakeRotation that really shakes its target over frames.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	static readonly System.Random random = new System.Random ();

	Vector3 amount, start;
	float time, elapsed;
	bool loop;

	// Pairs the arguments up as key, value.
	public static Hashtable Hash (params object[] args)
	{
		Hashtable h = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2)
			h[args[i]] = args[i + 1];
		return h;
	}

	// Shakes the local rotation by up to x/y/z degrees, fading out over "time" seconds (1 by default), then restores
	// it; a "loopType" of "loop" shakes again each time. A new shake replaces a running one.
	public static void ShakeRotation (GameObject target, Hashtable args)
	{
		iTween old = target.GetComponent<iTween> ();
		iTween s = target.AddComponent<iTween> ();
		s.start = old ? old.start : target.transform.localEulerAngles;
		if (old)
			Destroy (old);
		s.amount = new Vector3 (Convert.ToSingle (args["x"]), Convert.ToSingle (args["y"]), Convert.ToSingle (args["z"]));
		s.time = args.ContainsKey ("time") ? Convert.ToSingle (args["time"]) : 1f;
		s.loop = "loop".Equals (args["loopType"]);
	}

	void Update ()
	{
		elapsed += Time.deltaTime;
		if (elapsed >= time) {
			if (!loop) {
				transform.localEulerAngles = start;
				Destroy (this);
				return;
			}
			elapsed %= time;
		}
		float k = 1 - elapsed / time;
		transform.localEulerAngles = new Vector3 (start.x + Shake (amount.x, k), start.y + Shake (amount.y, k), start.z + Shake (amount.z, k));
	}

	static float Shake (float amount, float k)
	{
		return amount * k * (float)(random.NextDouble () * 2 - 1);
	}
}
