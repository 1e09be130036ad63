/*
 * Toggles the object's scale between its scale at Start and zero, and rescheduling itself through
 * Invoke makes it blink every delay seconds indefinitely.
 */
using UnityEngine;

public class Blink : MonoBehaviour {

	public Vector3 originalScale;
	private Transform myTransform;
	public float delay = 1f;

	void Start()
	{
		if (myTransform == null)
		{
			myTransform = transform;
		}
		originalScale = myTransform.localScale;
		BlinkNow ();
	}

	private void BlinkNow()
	{
		if (myTransform.localScale == originalScale)
		{
			myTransform.localScale = Vector3.zero;
		} else {
			myTransform.localScale = originalScale;
		}
		Invoke ("BlinkNow", this.delay);
	}
}
