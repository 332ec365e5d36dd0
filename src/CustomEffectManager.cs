/*
 * Plays show and hide transitions on one object with DOTween. CustomEffectManager only holds the
 * two enums. ColorTransitionEntity and TransformEntity are inspector-editable settings for a color
 * tween and for a move or scale tween. CustomTransition picks the settings by transitionType,
 * using the Show entity in Show and the Hide entity in Hide. It keeps isShown so the two calls
 * alternate, and a repeated call in the same state only logs.
 */
using UnityEngine;
using DG.Tweening;
using System;

public class CustomEffectManager : MonoBehaviour
{
	/// <summary>
	/// NONE makes Show and Hide log and return without starting a tween or changing isShown.
	/// </summary>
	public enum TransitionType
	{
		NONE,
		MOVE,
		ROTATE,
		SCALE,
		COLOR
	}
	/// <summary>
	/// Picks which component ChangeColor tints: a UI Image, a SpriteRenderer, or the Renderer's
	/// material.
	/// </summary>
	public enum ImageType
	{
		Image,
		Sprite_Renderer,
		Material_Based
	}
}

[Serializable]
public  class ColorTransitionEntity : ITransition
{
	public Color startColor;
	public Color targetColor;
	public float duration;
	public float delay;
	public CustomEffectManager.ImageType imageType;
}
[Serializable]
public  class TransformEntity : ITransition
{
	public Vector3 from;
	/// <summary>
	/// When set, Move and Scale overwrite from with fromTransform's position or local scale at play
	/// time; useTransformInTo does the same for to.
	/// </summary>
	public bool useTransformInFrom;
	public Transform fromTransform;
	public Vector3 to;
	public bool useTransformInTo;
	public Transform toTransform;
	public float duration;
	public float delay;
	public Ease easeType;
}

public class CustomTransition : MonoBehaviour 
{
	public TransformEntity transformEntityShow;
	public TransformEntity transformEntityHide;

	public ColorTransitionEntity colorEntityShow;
	public ColorTransitionEntity colorEntityHide;

	/// <summary>
	/// Start copies the world position into from when this is set. from, to, useTransform,
	/// toTransform, duration, showDelay and easeType are read by ShowTranslate and HideTransalate,
	/// not by Show and Hide.
	/// </summary>
	public bool useCurrentPosAsFrom;

	public bool autoStart;

	public Vector3 from;
	public Vector3 to;
	public bool useTransform;
	public Transform toTransform;
	public float duration;
	public float showDelay;
	public Ease  easeType;
	/// <summary>
	/// Serialized, so setting it in the inspector starts the object as shown, and the first Show
	/// then only logs and returns.
	/// </summary>
	public bool isShown;

	public CustomEffectManager.TransitionType transitionType;

	void Start()
	{
		if (useCurrentPosAsFrom)
			from = transform.position;
		if (autoStart)
			Show ();
	}

	public bool IsShown
	{
		get
		{
			return isShown;
		}
	}
		
	/// <summary>
	/// isShown flips as soon as the tween starts, not when it ends. For MOVE or SCALE, a Hide right
	/// after Show therefore completes the show tween first and then plays the hide.
	/// </summary>
	internal void Show (TweenCallback callBack = null)
	{
		if (isShown) {
			Debug.Log ("is shown true");
			return;
		}

		if (transitionType == CustomEffectManager.TransitionType.NONE) {
			Debug.Log ("transition type: " + transitionType);
			return;
		}

		// Complete finishes this object's running tween, snapping it to its end values and firing
		// its callbacks.
		if (DOTween.IsTweening (transform))
			DOTween.Complete (transform);

		Debug.Log ("Showing");

		// Move, Scale and ChangeColor attach callBack as the new tween's OnComplete, so it fires
		// after the entity's delay plus duration.
		if (transitionType == CustomEffectManager.TransitionType.MOVE)
			Move (transformEntityShow, callBack);
		else if (transitionType == CustomEffectManager.TransitionType.ROTATE)
			Rotate (transformEntityShow, callBack);
		else if (transitionType == CustomEffectManager.TransitionType.SCALE)
			Scale (transformEntityShow, callBack);
		else if (transitionType == CustomEffectManager.TransitionType.COLOR)
			ChangeColor (colorEntityShow, callBack);

		isShown = true;
	}

	internal void Hide (TweenCallback callBack = null)
	{
		if (!isShown) {
			Debug.Log ("is shown false");
			return;
		}


		if (transitionType == CustomEffectManager.TransitionType.NONE) {
			Debug.Log ("transition type: " + transitionType);
			return;
		}
		
		// Each transition first snaps to the hide entity's start value (from, or startColor), so
		// the hide begins there, not where the show ended, unless those values match.
		if (DOTween.IsTweening (transform))
			DOTween.Complete (transform);

		if (transitionType == CustomEffectManager.TransitionType.MOVE)
			Move (transformEntityHide, callBack);
		else if (transitionType == CustomEffectManager.TransitionType.ROTATE)
			Rotate (transformEntityHide, callBack);
		else if (transitionType == CustomEffectManager.TransitionType.SCALE)
			Scale (transformEntityHide, callBack);
		else if (transitionType == CustomEffectManager.TransitionType.COLOR)
			ChangeColor (colorEntityHide, callBack);

		isShown = false;
	}

	/// <summary>
	/// Resolves the endpoints, snaps to from, then tweens the world position. Resolved values are
	/// written back into the entity and stay there. Example: with from (0,0,0), to (5,0,0), delay
	/// 0.5 and duration 1, the object jumps to the origin, waits 0.5 s, moves for 1 s, and then
	/// callBack runs.
	/// </summary>
	void Move (TransformEntity entity, TweenCallback callBack = null)
	{
		if (entity.useTransformInTo)
			entity.to = entity.toTransform.position;

		if (entity.useTransformInFrom)
			entity.from = entity.fromTransform.position;

		transform.position = entity.from;
		transform.DOMove (entity.to, entity.duration).SetEase (entity.easeType).SetDelay (entity.delay).OnComplete (callBack);

	}


	/// <summary>
	/// Same steps as Move, applied to localScale: the useTransform flags read the other transforms'
	/// localScale, the object snaps to from, and it scales to to.
	/// </summary>
	void Scale (TransformEntity entity, TweenCallback callBack = null)
	{
		if (entity.useTransformInTo)
		{
			entity.to = entity.toTransform.localScale;
		}
		if (entity.useTransformInFrom)
		{
			entity.from = entity.fromTransform.localScale;
		}
		transform.localScale = entity.from;
		transform.DOScale (entity.to, entity.duration).SetEase (entity.easeType).SetDelay (entity.delay).OnComplete (callBack); 
	}

	void Rotate (TransformEntity entity, TweenCallback callBack = null)
	{
		if (entity.useTransformInTo)
		{
			entity.to = entity.toTransform.localEulerAngles;
		}
		if (entity.useTransformInFrom)
		{
			entity.from = entity.fromTransform.localEulerAngles;
		}
		transform.localRotation = Quaternion.Euler (entity.to);
		Debug.LogWarning ("Its not working properly");
	}

	/// <summary>
	/// Sets startColor immediately, then tweens to targetColor after delay. The chosen component
	/// must already be on this GameObject, or it logs an error and returns.
	/// </summary>
	void ChangeColor (ColorTransitionEntity colorEntity, TweenCallback callBack = null)
	{
		Debug.Log ("Showing image: "+gameObject.name);
		if (colorEntity.imageType == CustomEffectManager.ImageType.Image) {
			if (GetComponent <UnityEngine.UI.Image>() == null) {
				Debug.LogError ("Image component not assigned on " + gameObject.name);
				return;
			}

			Debug.Log ("Showing image: " + gameObject.name);

			GetComponent<UnityEngine.UI.Image> ().color = colorEntity.startColor;
			GetComponent<UnityEngine.UI.Image> ().DOColor (colorEntity.targetColor, colorEntity.duration).SetDelay (colorEntity.delay).OnComplete (callBack);
		} else if (colorEntity.imageType == CustomEffectManager.ImageType.Sprite_Renderer) {
			if (GetComponent <SpriteRenderer>() == null) {
				Debug.LogError ("Sprite Renderer not assigned on " + gameObject.name);
				return;
			}
			GetComponent<SpriteRenderer> ().color = colorEntity.startColor;
			GetComponent<SpriteRenderer> ().DOColor (colorEntity.targetColor, colorEntity.duration).SetDelay (colorEntity.delay).OnComplete (callBack);
		} else if (colorEntity.imageType == CustomEffectManager.ImageType.Material_Based) {
			if (GetComponent <Renderer>().material == null) {
				Debug.LogError ("Material not assigned on " + gameObject.name);
				return;
			}
			// Reading Renderer.material gives this renderer its own material instance, so other
			// objects sharing the material keep their color.
			GetComponent<Renderer> ().material.color = colorEntity.startColor;
			GetComponent<Renderer> ().material.DOColor (colorEntity.targetColor, colorEntity.duration).SetDelay (colorEntity.delay).OnComplete (callBack);
		}

	}



	/// <summary>
	/// Copies the world position into the public pos field once per frame.
	/// </summary>
	void Update()
	{
		pos = transform.position;
	}

	public Vector3 pos;






	void ShowTranslate (TweenCallback callBack = null)
	{
		if (isShown)
			return;

		transform.position = from;
		if (useTransform) {
			to = toTransform.position;
		}
		transform.DOMove (to, duration).SetEase (easeType).OnComplete (callBack).SetDelay (showDelay);
		isShown = true;

	}

	void HideTransalate (TweenCallback callBack = null)
	{
		if (!isShown)
			return;
		transform.position = to;
		transform.DOMove (from, duration).SetEase (easeType).OnComplete (callBack);
		isShown = false;
	}

	void ShowRotate (TweenCallback callBack = null)
	{

	}


	void HideRotate (TweenCallback callBack = null)
	{

	}

	void ShowScale (TweenCallback callBack = null)
	{

	}

	void HideScale (TweenCallback callBack = null)
	{

	}

	void ShowColor (TweenCallback callBack = null)
	{

	}

	void HideColor (TweenCallback callBack = null)
	{

	}
}
