/*
 * Shows a badge with the number of ready bonuses and turns on the pulse when there is at least
 * one; otherwise it hides both. The check runs a tenth of a second after each enable.
 */
using UnityEngine;
using UnityEngine.UI;

public class GiftButton : MonoBehaviour {

	public GameObject badgeGO;
	Text badgeText;
	Pulse pulse;
	
	void Awake () {
		badgeText = badgeGO.GetComponentInChildren<Text>();
		pulse = GetComponent<Pulse>();
	}
	
	void UpdateBadge () {
		int count = eGift.BonusesReady();
		if (count > 0) {
			badgeGO.SetActive(true);
			badgeText.text = string.Empty + count;
			pulse.enabled = true;
		} else {
			badgeGO.SetActive(false);
			pulse.enabled = false;
			// With the pulse off, the scale is put back to one.
			transform.localScale = Vector3.one;
		}
	}

	void OnEnable () {
		Invoke("UpdateBadge", 0.1f);
	}
}
