/*
 * Sets objectToHide active or inactive from a GameControl data value. When the value is "on", the
 * object is active, unless reverse is set. Any other value gives the opposite state. This runs on
 * enable and again when UpdateUI is sent.
 */
using UnityEngine;

public class HideObject : MonoBehaviour {

	public string data;
	public GameObject objectToHide;
	public bool reverse = false;

	GameControl gameControl;

	void Awake () {
		gameControl = (GameControl)FindObjectOfType(typeof(GameControl));
	}

	void OnEnable () {
		// If no GameControl was found in Awake, the objects are left as they are.
		if (gameControl == null) return;
		if (gameControl.GetData(data) == "on") {
			objectToHide.SetActive(!reverse);
		} else {
			objectToHide.SetActive(reverse);
		}
	}

	void UpdateUI () {
		OnEnable();
	}
}
