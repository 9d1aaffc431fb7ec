using UnityEngine;

/// <summary>
/// Fades a CanvasGroup from its starting alpha to the opposite end, 1 to 0 or 0 to 1.
/// </summary>
public class Fader : MonoBehaviour {
	public float duration = 1.0f;
	string state = "initialize";
	float startColor, endColor;
	public float delay;
	public bool oneOff;
	float startTime;
	CanvasGroup canvas;
	UnityEngine.UI.Image image;

	//
	void Start ()
	{
		canvas = gameObject.GetComponent<CanvasGroup>();
		image = gameObject.GetComponent<UnityEngine.UI.Image>();

		startColor = canvas.alpha;
		endColor = 0.0f;
		if (startColor == 0.0f) endColor = 1.0f;

		state = "ready";
		// OnEnable skipped the first enable while uninitialized, so the fade is started here
		// instead.
		OnEnable();
	} //Start

	//
	void ChangeColor() {

		//lerp from startPoint to endPoint
		float fractionComplete = (Time.realtimeSinceStartup - startTime) / duration;
		canvas.alpha = Mathf.Lerp(startColor, endColor, fractionComplete);

		//we're done
		if (fractionComplete >= 1.0f)
		{
			CancelInvoke("ChangeColor");
			// Hiding the image after a fade out stops it blocking input.
			if (endColor == 0.0f) image.enabled = false; //Leave ui object enabled at end if fading in
		}
	} //ChangeColor

	//
	void OnEnable()
	{
		// OnEnable runs before Start on first enable, when canvas and image are still unassigned.
		if (state == "initialize") return;

		image.enabled = true;
		canvas.alpha = startColor;

		//keep track of when we start, after the delay
		startTime = Time.realtimeSinceStartup + delay;

		//tween (repeatedly execute) ChangeColor
		InvokeRepeating("ChangeColor", delay, 0.01f);
	} //OnEnable

	//
	void OnDisable()
	{
		CancelInvoke("ChangeColor");
		// One-off faders remove their whole object when disabled.
		if (oneOff) Destroy(this.gameObject);
	} //OnDisable
} //Fader
