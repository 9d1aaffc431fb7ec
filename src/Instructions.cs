/*
 * Cycles a Text through lines, starting again at the first line on each enable. The text moves on
 * with each mouse click when waitForKeyPress is set. Otherwise it advances every 4 seconds after a
 * first 5 second wait.
 */
using UnityEngine;
using UnityEngine.UI;

public class Instructions : MonoBehaviour {

	public string[] lines;
	public bool waitForKeyPress = false;

	Text instructText;
	int id = -1;
	
	void Awake () {
		instructText = gameObject.GetComponent<Text>();
	}
	
	void Update () {
		if (!waitForKeyPress) return;
		if (Input.GetMouseButtonDown(0)) {
			UpdateLines();
		}
	}

	void UpdateLines () {
		if (instructText == null) return;
		id++;
		if (id >= lines.Length) id = 0;
		instructText.text = lines[id];
	}
	
	void OnEnable () {
		id = -1;
		UpdateLines();
		if (!waitForKeyPress) {
			// Clearing any earlier repeat keeps repeated enables from stacking several timers.
			CancelInvoke("UpdateLines");
			InvokeRepeating("UpdateLines", 5.0f, 4.0f);
		}
	}
}
