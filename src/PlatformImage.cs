/*
 * Assigns androidImage to the Image on this object in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlatformImage : MonoBehaviour {
  public Sprite iosImage;
  public Sprite androidImage;
  private Image mainImage;
  
  void Awake () {
    mainImage = GetComponent<Image>();
    mainImage.sprite = androidImage;
  }
}
