/*
 * Store button for a single product. Its title is the translated product ID and its price text
 * comes from eIAP, both refreshed on enable. Buy passes the product ID to GameControl's StoreBuy,
 * and Press and Release play the menu's button sounds.
 */
using UnityEngine;
using UnityEngine.UI;

public class IAPButton : MonoBehaviour {

	public string productID;

	GameControl gameControl;
	Menu menu;
	public Text titleLabel;
	public Text priceLabel;

	void Awake () {
		gameControl = FindObjectOfType<GameControl>();
		menu = FindObjectOfType<Menu>();
	}

	void UpdateUI () {
		titleLabel.text = eTranslate.Translate(productID);
		priceLabel.text = eIAP.GetPrice(productID);
		titleLabel.font = eTranslate.activeFont;
		priceLabel.font = eTranslate.activeFont;
	}

	void OnEnable () {
		UpdateUI();
	}

	public void Buy () {
		gameControl.StoreBuy(productID, true);
	}

	public void Press () {
		menu.PlayButtonPress();
	}

	public void Release () {
		menu.PlayButtonRelease();
	}
}
