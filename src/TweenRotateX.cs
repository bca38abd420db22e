/*
 * Builds a DOTween sequence on myTrans: after delay, it scales to scale in 0.25 seconds, then
 * rotates locally to endvalue over duration.
 */
using UnityEngine;
using DG.Tweening;

public class TweenRotateX : MonoBehaviour {

	[SerializeField]
	private Transform	myTrans;
	[SerializeField]
	private float 		duration;
	[SerializeField]
	private float		delay;
	[SerializeField]
	private Vector3		endvalue;
	[SerializeField]
	private Vector3		scale;

	// Use this for initialization
	void Start () {
		Sequence sequence = DOTween.Sequence();
		sequence.Append(myTrans.DOScale( scale, 0.25f).SetDelay(delay));
		sequence.Append(myTrans.DOLocalRotate( endvalue, duration,RotateMode.Fast ) );
		// -1 loops forever; Yoyo plays the sequence backward on alternate loops.
		sequence.SetLoops ( -1, LoopType.Yoyo );
		sequence.Play ();

	}
}
