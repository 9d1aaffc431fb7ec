/*
 * On enable, shows the promotion icon sprite once the promo helper has a texture.
 */
using UnityEngine;
using UnityEngine.UI;

public class PromoImage : MonoBehaviour {
  private Image myImage;
	
	void Awake () {
    myImage = gameObject.GetComponent<Image>();
	}

  void UpdateImage () {
    if (ePromo.iconTexture && myImage) {
      myImage.sprite = ePromo.iconSprite;
    }
  }

  void OnEnable () {
    UpdateImage();
  }
}
