/*
 * Averages frames per second over each updateInterval seconds; a MonoBehaviour must run the Update
 * coroutine, which publishes each average to current.
 */
using UnityEngine;
using System.Collections;

public class FPSCounter {
	public float current;
	private float accum;
	private float timeleft;
	private float delta;
	public float updateInterval = 0.5f;
	private int frames = 0;

	public FPSCounter() {
		timeleft = updateInterval;
	}

	public IEnumerator Update() {
		yield return null;
		while (true) {
			delta = Time.deltaTime;
			timeleft -= delta;
			// This adds the frame's rate scaled by game speed: for example, timeScale 1 and delta
			// 0.02 add 50.
			accum += Time.timeScale / delta;
			++frames;
			if (timeleft <= 0.0) 
			{
				current = accum / frames;
				timeleft = updateInterval;
				accum = 0;
				frames = 0;
			}
			yield return null;
		}   
	}

}
