/*
 * Each time the object is enabled, copies GameControl's message into the first child Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class MessageUI : MonoBehaviour {
  private Text myLabel;
  private GameControl gameControl;

  void Awake () {
    myLabel = gameObject.GetComponentInChildren<Text>();
    gameControl = (GameControl) FindObjectOfType(typeof(GameControl));
  }

  void OnEnable () {
    if (myLabel) {
      myLabel.text = gameControl.message;
    }
  }
}
