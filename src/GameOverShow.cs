/*
 * Shows the objects in objectsToShow while GameControl's state is "gameover" and hides them in
 * every other state, re-checking on each enable and whenever UpdateUI is sent.
 */
using UnityEngine;

public class GameOverShow : MonoBehaviour {

	public GameObject[] objectsToShow;

	GameControl gameControl;		

	void Awake () {
		gameControl = (GameControl)FindObjectOfType(typeof(GameControl));
	}

	void UpdateUI () {
		if (gameControl.state == "gameover") {
			foreach (GameObject go in objectsToShow) {
				go.SetActive(true);
			}
		} else {
			foreach (GameObject go in objectsToShow) {
				go.SetActive(false);
			}			
		}
	}

	void OnEnable () {
		UpdateUI();
	}
}
