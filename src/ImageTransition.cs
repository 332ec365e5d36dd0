/*
 * Alternates the attached UI Image between two sprites with a fade. Starting 4 seconds after Start
 * and then every `time` seconds, it fades the image out over time/6, swaps the sprite, and fades
 * back in over time/6. A flag that toggles on each run picks the direction. Runs that happen while
 * the object is inactive are skipped and do not toggle the flag.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ImageTransition : MonoBehaviour 
{
	public Sprite contestImg1;
	public Sprite contestImg2;

	public float time = 0;
	UnityEngine.UI.Image containter;
	bool isChanged = false;

	void Start () 
	{
		containter = GetComponent<UnityEngine.UI.Image>();

		InvokeRepeating ("InvokeImgTransition", 4f, time);
	}

	private void InvokeImgTransition()
	{
        if (gameObject.activeSelf && gameObject.activeInHierarchy)
        {
            if (!isChanged)
            {
                StartCoroutine(FadeSprite(contestImg1, contestImg2));
            }
            else
            {
                StartCoroutine(FadeSprite(contestImg2, contestImg1));
            }

            isChanged = !isChanged;
        }
	}

	IEnumerator FadeSprite(Sprite fromSprite, Sprite toSprite) 
	{
		// Waits for the fade-out to finish before swapping, so the sprite changes while the image
		// is transparent.
		yield return StartCoroutine (ChangeSpriteCo (time/6, 0f, fromSprite));
		containter.sprite = toSprite;
		yield return StartCoroutine (ChangeSpriteCo (time/6, 1f, toSprite));
	}

	IEnumerator ChangeSpriteCo(float duration, float targetAlpha, Sprite sprite)
	{
		float t = 0;
		while(t <= 1) 
		{
			t += Time.deltaTime/duration;
			// Each step lerps from the current alpha, not from a fixed start value. With time = 6,
			// each phase lasts about 1 second, because t rises by deltaTime/1 per step until it
			// passes 1.
			containter.color 	= new Color(containter.color.r, containter.color.g, containter.color.b, Mathf.Lerp(containter.color.a, targetAlpha, Mathf.SmoothStep(0f, 1f, t)));
			yield return new WaitForSeconds (0.01f);
		}
	}
}
