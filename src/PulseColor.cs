/*
 * Fades an Image back and forth between two colors: ChangeColor swaps the target every duration
 * seconds, and Update keeps cross-fading toward it without regard to time scale.
 */
using UnityEngine;
using UnityEngine.UI;

public class PulseColor : MonoBehaviour {
  public Color startColor;
  public Color endColor;
  public float duration;
  private Image image;
  private Color targetColor;

  void Start () {
    image = GetComponent<Image>();
    image.color = startColor;
    targetColor = endColor;
    Invoke("ChangeColor", duration);
  }

  void Update () {
    image.CrossFadeColor(targetColor, duration, true, true);
  }

  void ChangeColor () {
    if (targetColor == endColor) {
      targetColor = startColor;
    } else {
      targetColor = endColor;
    }
    Invoke("ChangeColor", duration);
  }
}
