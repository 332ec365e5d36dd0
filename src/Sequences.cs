/*
 * Builds a sequence that rises and rotates together, then flattens, while a relative X move spans
 * the whole duration; it plays four yoyo loops.
 */
using UnityEngine;

using DG.Tweening;

public class Sequences : MonoBehaviour
{
	public Transform target;
	
	void Start()
	{
		Sequence s = DOTween.Sequence();
		s.Append(target.DOMoveY(2, 1));
		s.Join(target.DORotate(new Vector3(0f, 135f), 1));
		s.Append(target.DOScaleY(0.2f, 1));
		s.Insert(0, target.DOMoveX(4, s.Duration()).SetRelative());
		s.SetLoops(4, LoopType.Yoyo);
	}
}
