/*
 * Writes GameControl's score into the first child Text on wake and on each enable; UpdateScoreUI
 * shows any score it is given.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreUI : MonoBehaviour {
  private Text myLabel;
  private GameControl gameControl;

  void Awake () {
    gameControl = (GameControl) FindObjectOfType(typeof(GameControl));
    myLabel = gameObject.GetComponentInChildren<Text>();
    if (myLabel) {
      myLabel.text = string.Empty + gameControl.score;
    }
  }

  void UpdateScoreUI (int newScore) {
    if (myLabel) {
      myLabel.text = string.Empty + newScore;
    }
  }

  void OnEnable () {
    UpdateScoreUI(gameControl.score);
  }
}
