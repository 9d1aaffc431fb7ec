/*
 * Runs a treasure chest screen: the chest opens when paid for with 100 coins or 10 clams, or by
 * itself after autoOpenAfterSeconds. Opening hides the buy buttons, plays the chest animations and
 * sound, then calls GameControl.Reward after secondsBeforeNextMenu. OnEnable shows the buttons
 * again and rewinds the animations so the screen can be reused.
 */
using UnityEngine;
using UnityEngine.UI;

public class OpenTreasure : MonoBehaviour {
  public GameObject[] buttonsToHide;
  public Animation[] animationToPlay;
  public float secondsBeforeNextMenu = 3.0f;
  public float autoOpenAfterSeconds;
  public AudioClip openSound;
  public AudioClip dudSound;
  private GameControl gameControl;
  private bool busy;

  void Awake () {
    gameControl = (GameControl) FindObjectOfType(typeof(GameControl));
  }

  /// <summary>
  /// Any paymentType other than "coins" pays in clams; a short balance charges nothing and plays
  /// the dud sound if one is set.
  /// </summary>
  public void CheckOpen (string paymentType = "coins") {
    bool go = false;
    if (paymentType == "coins") {
      if (gameControl.coins >= 100) {
        gameControl.AddCoin(-100); // 100 coins cost
        go = true;
      }
    } else {
      if (gameControl.clams >= 10) {
        gameControl.AddClam(-10); // 10 clams cost
        go = true;
      }
    }
    if (go) {
      Open();
    } else if (dudSound) {
      gameControl.SoundPlay(dudSound);
    }
  }

  void Open () {
    if (busy) {
      return;
    }
    gameControl.RefreshUI();
    // The chest is counted and locked against reopening only when the reward is not a character.
    if (gameControl.reward != "character") {
      eTracker.IncrInt("chests_unlocked", 1, true);
      eQuests.IncrementEvent("QUEST_EVENT_ID_PLACEHOLDER", 1);
      busy = true;
    }
    foreach (GameObject go in buttonsToHide) {
      go.SetActive(false);
    }
    foreach (Animation anim in animationToPlay) {
      anim.Play();
    }
    if (openSound) {
      gameControl.SoundPlay(openSound);
    }
    Invoke("NextMenu", secondsBeforeNextMenu);
  }

  public void NextMenu () {
    gameControl.Reward();
    busy = false;
  }

  void OnEnable () {
    busy = false;
    foreach (GameObject go in buttonsToHide) {
      go.SetActive(true);
      if (go.name == "BuyCoins") {
        Button button = go.GetComponent<Button>();
        // Buy buttons stay visible but are disabled when the balance cannot cover the cost.
        button.interactable = (gameControl.coins >= 100); // 100 coins cost
      }
      if (go.name == "BuyClams") {
        Button button = go.GetComponent<Button>();
        button.interactable = (gameControl.clams >= 10); // 10 clams cost
      }
    }

    // reset animations
    foreach (Animation anim in animationToPlay) {
      AnimationState state = anim[anim.clip.name];
      state.enabled = true;
      state.weight = 1.0f;
      state.normalizedTime = 0.0f;
      // Sampling at time zero with the state briefly enabled poses the object at the clip's first
      // frame; disabling it afterwards stops it from playing.
      anim.Sample();
      state.enabled = false;
    }

    // A delay of zero turns auto opening off.
    if (autoOpenAfterSeconds != 0) {
      Invoke("Open", autoOpenAfterSeconds);
    }
  }
}
