/*
 * Ends the game when a collider tagged Player enters this trigger, first broadcasting Explode to
 * that collider's parent and its children.
 */
using UnityEngine;

public class GameEnder : MonoBehaviour {

	GameControl gameControl;
	
	void Start () {
		gameControl = (GameControl)FindObjectOfType(typeof(GameControl));
	}

	void OnTriggerEnter(Collider other) {
		if (other.transform.tag != "Player") return;
		other.transform.parent.gameObject.BroadcastMessage("Explode", SendMessageOptions.DontRequireReceiver);
		gameControl.GameOver();
	}
}
