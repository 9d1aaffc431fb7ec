/*
 * On enable, the objects in hide are switched on and the objects in show are switched off. After
 * their own delays, the hide objects go off and the show objects come on. A delay of zero means
 * that swap never happens.
 */
using UnityEngine;

public class HideTimer : MonoBehaviour {

	public GameObject[] hide;
	public GameObject[] show;
	public float hideAfterSeconds = 0.0f;
	public float showAfterSeconds = 10.0f;

	void OnEnable () {
		foreach (GameObject go in hide) go.SetActive(true);
		if (hideAfterSeconds != 0.0f) Invoke("Hide", hideAfterSeconds);
		foreach (GameObject go in show) go.SetActive(false);
		if (showAfterSeconds != 0.0f) Invoke("Show", showAfterSeconds);
	}
	
	/// <summary>
	/// Cancelling pending calls on disable means the next enable starts both timers again from
	/// zero.
	/// </summary>
	void OnDisable () {
		CancelInvoke("Hide");
		CancelInvoke("Show");
	}

	void Hide () {
		foreach (GameObject go in hide) go.SetActive(false);
	}

	void Show () {
		foreach (GameObject go in show) go.SetActive(true);
	}
}
