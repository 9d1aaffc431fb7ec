/*
 * Collects its child objects as feature buttons and hides them. Each time it is enabled, it shows
 * the one named by gameControl.feature, falling back to "MoreGames". While its own Button is
 * interactable, it pulses in scale. Only names containing "Active" make the Button interactable.
 */
using UnityEngine;
using System.Collections.Generic;
using Bradenix;
using Bradenix.Game;
using UnityEngine.UI;

public class FeatureControl : MonoBehaviour
{
	/// <summary>
	/// Filled from the direct children in Awake, in hierarchy order.
	/// </summary>
	[HideInInspector] public List<Transform> featureButtons;

	GameControl gameControl;
	Transform activeFeature;
	Button button;
	float pulseDelta = 0.05f;
	float pulseSpeed = 3f;

	void Awake()
	{
		gameControl = (GameControl)GameObject.FindObjectOfType(typeof(GameControl)); //Shortcut

		//Hide all first
		foreach (Transform child in transform)
		{
			featureButtons.Add(child);
			child.gameObject.SetActive(false);
		}

		button = gameObject.GetComponent<Button>();
	} //Awake

	void Update()
	{
		if (button == null) return;
		if (button.interactable)
		{
			// Scale swings between 0.90 and 1.00 (1 - 0.05 ± 0.05) about every 2.1 seconds, and it
			// uses real time, so it keeps pulsing when time is scaled.
			float pulse = 1 - pulseDelta + Mathf.Sin(Time.realtimeSinceStartup * pulseSpeed) * pulseDelta;
			transform.localScale = new Vector3(pulse, pulse, pulse);
		}
		else transform.localScale = Vector3.one;
	} //Update

	//
	void OnEnable()
	{
		// Returns when no GameControl was found, so nothing is shown.
		if (gameControl == null) return;
   		Show(gameControl.feature);
   	} //OnEnable

	//
	void UpdateUI()
	{
		// Refreshing simply repeats the enable logic with the current feature.
		OnEnable();
	} //UpdateUI

	//
	void Show( string whichFeature )
	{
		// The previous feature is hidden first, so at most one child is active.
		if (activeFeature) activeFeature.gameObject.SetActive(false);

		activeFeature = GetTransform(whichFeature);
		// When neither the name nor the fallback is found, all features stay hidden.
		if (activeFeature == null) return;
		if (whichFeature == "PromoActive") ePromo.fresh = false;

		activeFeature.gameObject.SetActive(true);

		//Make button if close
		if (button)
		{
			if (whichFeature.IndexOf("Active") != -1) button.interactable = true;
			else button.interactable = false;
		}
	} //Show

	//
	Transform GetTransform(string thisMenu)
	{
		Transform found = null;
		foreach (Transform nextTransform in featureButtons)
		{
			if (nextTransform.name == thisMenu)
			{
				found = nextTransform;
				break;
			}
		}

		if (found == null)
		{
			Debug.LogWarning("No featureButton for: " + thisMenu);
			// Fallback name; the result can still be null if no child has this name.
			thisMenu = "MoreGames";
			foreach (Transform nextTransform in featureButtons)
			{
				if (nextTransform.name == thisMenu)
				{
					found = nextTransform;
					break;
				}
			}
		} //if

		return found;
	} //GetTransform
} //FeatureControl
