/*
 * Shakes a UI element at random around its starting anchored position. The shake size is reset to
 * amplitude on each enable and then dies away.
 */
using UnityEngine;

public class Jiggle : MonoBehaviour {

	public float amplitude = 5.0f;
	public float duration = 2.0f;

	Vector3 startPos;
	float delta;
	RectTransform rectT;

	void Awake () {
		rectT = gameObject.GetComponent<RectTransform>();
		startPos = rectT.anchoredPosition;
	}

	void Update () {
		// duration works as a decay rate: at 2 it removes about 2 × deltaTime of delta each frame,
		// so larger values settle sooner.
		delta += (0.0f - delta) * Time.deltaTime * duration;
		rectT.anchoredPosition = startPos + new Vector3(Random.Range(-delta, delta), Random.Range(-delta, delta), 0f);
	}

	void OnEnable () {
		delta = amplitude;
	}
}
