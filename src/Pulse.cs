/*
 * Scales the object between 1 − 2·delta and 1 along a sine of real time; the defaults give 0.8 to
 * 1.0.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pulse : MonoBehaviour {
  public float delta = 0.1f;
  public float speed = 20.0f;

  void Update () {
    float scaleFactor = 1.0f - delta + Mathf.Sin(Time.realtimeSinceStartup * speed) * delta;
    transform.localScale = new Vector3(scaleFactor, scaleFactor, scaleFactor);
  }
}
