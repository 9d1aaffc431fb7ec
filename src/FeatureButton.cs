/*
 * Turns a click into a GameControl action chosen by this GameObject's own name. OnEnableOLD checks
 * the same names to decide whether the feature is available, then dims the button and blocks input
 * when it is not.
 */
using UnityEngine;
using Bradenix;
using Bradenix.Game;
using UnityEngine.UI;

public class FeatureButton : MonoBehaviour
{
	CanvasGroup button;
	GameControl gameControl;

	//
	void Awake()
	{
		gameControl = GameObject.FindObjectOfType<GameControl>();
		button = GetComponent<CanvasGroup>();
	} //Awake

	//
	public void ActivateFeature()
	{
		// The name must match exactly; any other name does nothing.
		switch (transform.name)
		{
			case "OpenChest":
				gameControl.OpenChest();
				break;

			case "GoFishing":
				gameControl.GoFishing();
				break;

			default: break;
		}
	} //ActivateFeature

	void OnEnableOLD()
	{
		bool canShow = true;

		switch (transform.name)
		{
			//Chest
			case "OpenChest":
				// The chest counts as available only when the timer text is exactly "0:00".
				if (eBonusTimer.MinutesToGo() != "0:00") canShow = false;
				break;

			//Fishing
			case "GoFishing":
				if (gameControl.coins < 100) canShow = false;
				break;

			//Video
			case "WatchVideo":
				if (!eAds.VideoIsReady()) canShow = false;
				break;

			//If already got coin bonus, don't show
			case "CoinDoubler":
				if (gameControl.coinDoublerUnlocked || !eIAP.ready) canShow = false;
				break;

			case "Promo":
				// When the promo is not ready, this also deactivates the whole object, not just
				// the button.
				if (!ePromo.ready) { canShow = false; gameObject.SetActive(false); }
				break;

			case "RateUs":
				break;

			default: break;
		} //switch

		// An unavailable feature is shown at half opacity and cannot be clicked.
		if (canShow)
		{
			button.interactable = true;
			button.alpha = 1.0f;
		}
		else
		{
			button.interactable = false;
			button.alpha = 0.5f;
		}
	} //OnEnableOLD
} //FeatureButton
