/*
 * Sets an Image and a Text on this object to 20% opacity when GameControl's data value named by
 * data is "off", and to full opacity otherwise, re-reading it on each enable and on UpdateUI.
 */
using UnityEngine;
using UnityEngine.UI;

public class OnOffUI : MonoBehaviour {
  public string data;
  private Image image;
  private Text text;
  private GameControl gameControl;

  void Awake () {
    gameControl = (GameControl) FindObjectOfType(typeof(GameControl));
    image = gameObject.GetComponent<Image>();
    text = gameObject.GetComponent<Text>();
  }

  void OnEnable () {
    float opacity = 1.0f;
    if (gameControl.GetData(data) == "off") {
      opacity = 0.2f;
    }
    if (image) {
      image.color = new Color(image.color.r, image.color.g, image.color.b, opacity);
    }
    if (text) {
      text.color = new Color(text.color.r, text.color.g, text.color.b, opacity);
    }
  }

  void UpdateUI () {
    OnEnable ();
  }
}
