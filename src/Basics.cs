/*
 * Yoyo-loops two cubes forever by (-2, 2, 0) over one second: cubeA through DOMove, and cubeB
 * through the generic DOTween.To getter and setter.
 */
using UnityEngine;

using DG.Tweening;

public class Basics : MonoBehaviour
{
	public Transform cubeA;
	public Transform cubeB;

	void Start()
	{
		// SETUP
		DOTween.Init(false, true, LogBehaviour.ErrorsOnly);
		
		cubeA.DOMove(new Vector3(-2f, 2f, 0f), 1).SetRelative().SetLoops(-1, LoopType.Yoyo);

		DOTween.To(()=> cubeB.position, x=> cubeB.position = x, new Vector3(-2f, 2f, 0f), 1)
			.SetRelative().SetLoops(-1, LoopType.Yoyo);
	
	}
}
