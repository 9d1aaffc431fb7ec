/*
 * Drives one gift tile. Day 0 is the hourly gift, and every other day value is a tile in the daily
 * streak. The hourly tile polls eGift once a second and is claimable when the countdown reads
 * "00:00". A daily tile is claimable when its day equals eGift.day clamped to maxDays + 1 and
 * eGift.dayReady is set. Earlier days show a checkmark, and later days are dimmed. Collect repeats
 * the same test before it redeems the bonus and awards reward clams.
 */
using UnityEngine;
using UnityEngine.UI;

public class GiftCollect : MonoBehaviour {

	public int day = 1;
	public int reward = 10;

	public Text mainLabel;
	public Text starLabel;
	public GameObject checkmark;
	Pulse pulse;
	GameControl gameControl;
	int maxDays = 5;
	CanvasGroup canvasGroup;

	void Start () {
		canvasGroup = GetComponent<CanvasGroup>();
		gameControl = FindObjectOfType<GameControl>();
		starLabel.text = "+" + reward;
		pulse = GetComponent<Pulse>();
		if (day == 0) {
			// Only the hourly tile repeats, starting at once and then running every second, so the
			// countdown text stays current.
			InvokeRepeating("UpdateHourly", 0.0f, 1.0f);
		}
	}

	void UpdateHourly () {
		string remaining = eGift.SecondsUntilHourBonusReady();
		if (remaining == "00:00") {
			mainLabel.text = eTranslate.Translate("free");
			pulse.enabled = true;
			canvasGroup.alpha = 1.0f;
		} else {
			mainLabel.text = remaining;
			pulse.enabled = false;
			transform.localScale = Vector3.one;
			canvasGroup.alpha = 0.5f;
		}
		mainLabel.font = eTranslate.activeFont;
	}

	void UpdateDaily () {
		// pulse is only assigned in Start, so this skips a call that comes before Start has run.
		if (pulse == null) return;
		pulse.enabled = false;
		starLabel.gameObject.SetActive(true);
		checkmark.SetActive(false);
		transform.localScale = Vector3.one;
		mainLabel.text = eTranslate.Translate("day") + " " + day;
		// Days past the last streak day all read "Day +".
		if (day > maxDays) {
			mainLabel.text = eTranslate.Translate("day") + " +";
		}
		// The clamp keeps late streaks on the final tile. With maxDays 5 and eGift.day 9, the
		// clamp gives 6, so the tile for day 6 stays the claimable one.
		if (day == Mathf.Clamp(eGift.day, 0, maxDays + 1) && eGift.dayReady) {	
			pulse.enabled = true;
			canvasGroup.alpha = 1.0f;
		} else {
			// Days below eGift.day count as already collected, so the star is swapped for the
			// checkmark.
			if (day < eGift.day) {
				canvasGroup.alpha = 1.0f;
				starLabel.gameObject.SetActive(false);
				checkmark.SetActive(true);		
			} else {
				canvasGroup.alpha = 0.5f;
			}
		}
		mainLabel.font = eTranslate.activeFont;
	}

	void OnEnable () {
		starLabel.text = "+" + reward;
		if (day == 0) {
			checkmark.SetActive(false);
			return;
		}
		Invoke("UpdateDaily", 0.01f);
	}

	public void Collect () {
		if (day == 0) {
			string remaining = eGift.SecondsUntilHourBonusReady();
			if (remaining == "00:00") {
				eGift.RedeemBonus("hour");
				gameControl.ClaimClams(reward);
			}
			return;
		}
		if (day == Mathf.Clamp(eGift.day, 0, maxDays + 1) && eGift.dayReady) {
			eGift.RedeemBonus("day");
			gameControl.ClaimClams(reward);
		}
	}
}
