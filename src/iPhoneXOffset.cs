/*
 * Moves this object by offset on y once, in Awake, on screens more than 2.1 times as tall as they
 * are wide.
 */
using UnityEngine;

public class iPhoneXOffset : MonoBehaviour {

	public float offset = -20f;

	void Awake () {
		// For example, 2436 by 1125 gives about 2.17, which is above the limit, so the shift is
		// applied.
		float ratio = Screen.height * 1.0f / Screen.width;
		if (ratio > 2.1f) {
			transform.localPosition += new Vector3(0f, offset, 0f);
		}
	}

}
