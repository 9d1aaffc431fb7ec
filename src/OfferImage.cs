/*
 * On Start and each enable, shows the current offer's sprite, loaded from a Resources folder named
 * after the game ID; a missing sprite keeps the old one.
 */
using UnityEngine;
using UnityEngine.UI;

public class OfferImage : MonoBehaviour {
  private Image image;
  private GameControl gameControl;

  void Start () {
    gameControl = GameObject.FindObjectOfType<GameControl>();
    image = GetComponent<Image>();
    ChangeImage();
  }

  void ChangeImage() {
    // OnEnable runs before Start has found GameControl, so this check skips that first call.
    if (gameControl == null) {
      return;
    }
    Sprite sprite = Resources.Load("Offers_" + gameControl.gameID + "/" + eOffer.currentOffer, typeof(Sprite)) as Sprite;
    if (sprite != null) {
      image.sprite = sprite;
    }
  }

  void OnEnable () {
    ChangeImage();
  }
}
