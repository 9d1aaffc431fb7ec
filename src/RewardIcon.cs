/*
 * On each enable, destroys the previous icon and puts a fresh copy of the current theme's icon
 * under this object at zero local position and unit scale.
 */
using UnityEngine;
using UnityEngine.UI;

public class RewardIcon : MonoBehaviour {
  private Transform icon;
  private GameControl gameControl;
  private string state = "initialize";
	
	void Awake () {
    gameControl = (GameControl) FindObjectOfType(typeof(GameControl));
    state = "ready";
    OnEnable();
	}
	
	void OnEnable () {
    if (state == "initialize") {
      return;
    }
    if (icon != null) {
      Destroy(icon.gameObject);
    }
    icon = Instantiate(gameControl.themes[gameControl.themeID].icon, Vector3.zero, Quaternion.identity);
    icon.parent = transform;
    icon.localPosition = Vector3.zero;
    icon.localScale = Vector3.one;
	}
}
