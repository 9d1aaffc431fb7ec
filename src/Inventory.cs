/*
 * Theme picker carousel. Awake creates one icon per GameControl theme, each spaced iconOffset
 * apart under iconParent, and drives them through Icon's messages. Dragging moves iconParent along
 * x. When the drag is released, Update carries on with the last drag step as momentum. It then
 * pulls the row back inside 0 to -maxX and snaps it to the nearest slot. Every frame it works out
 * the selected index from the parent's position. A change of selection refreshes the buy or play
 * panel. Buy either buys the selected locked theme at a rarity-based clam price or switches to an
 * unlocked one.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Inventory : MonoBehaviour, IDragHandler, IBeginDragHandler, IEndDragHandler, IEventSystemHandler {

	public bool useMoney = false;
	public InventoryItem[] startItems;
	public InventoryItem[] endItems;
	public AudioClip selectSound;
	public Camera iconCamera;
	public Transform iconParent;
	public Vector3 iconBasePosition;
	public float iconOffset;
	public bool iconZoom;

	public GameObject newGO;
	public GameObject clamBonusGO;
	public Text scoreTheme;
	public GameObject buyGO;
	public GameObject playGO;
	public Text coinPriceText;
	public Text clamPriceText;
	public Text itemName;
	public Text buyButtonText;
	public Image buyButtonImage;
	public Sprite playSprite;
	public Sprite buySprite;
	public Sprite chestSprite;
	public Text characterCounter;
	public GameObject starBurst;
	public GameObject flash;
	public Text adMessage;

	public Texture2D[] unlockedTextures;
	public Texture2D[] lockedTextures;
	public Texture2D[] hiddenTextures;	
	
	/// <summary>
	/// Overwritten by CalcClamPrice before each use.
	/// </summary>
	int clamPrice = 10;
	float dragMultiplier = 0.004f;
	/// <summary>
	/// x of the last icon's position, used as the far scroll limit.
	/// </summary>
	float maxX;
	Vector3 dragOffset;
	/// <summary>
	/// -1 means no icon is under the centre slot.
	/// </summary>
	int selectedID = -1;
	GameControl gameControl;
	/// <summary>
	/// x moved by the last drag event, reused as momentum after release.
	/// </summary>
	float lastDelta;
	bool dragging;
	Vector3 screenPoint;
	Vector3 offset;
	/// <summary>
	/// Uses the same indices as gameControl.themes.
	/// </summary>
	Transform[] icons;

	void Awake () {
		gameControl = (GameControl)FindObjectOfType(typeof(GameControl));
		icons = new Transform[gameControl.themes.Length];
		// This counter is both the slot number and the index into icons. With iconOffset 3 and a
		// base x of 0, icons sit at 0, 3, 6, and maxX ends at 6.
		int offset = 0;
		foreach (Theme theme in gameControl.themes) {
			Transform go = Instantiate(theme.icon, Vector3.zero, Quaternion.identity);
			// Icon is added first, so the messages below find its handlers.
			go.gameObject.AddComponent<Icon>();
			go.name = theme.id;
			go.parent = iconParent;
			Vector3 pos = iconBasePosition + new Vector3(offset * iconOffset, 0.0f, 0.0f);
			go.gameObject.SendMessage("SetPosition", pos, SendMessageOptions.DontRequireReceiver);
			if (theme.status == "locked") {
				go.gameObject.SendMessage("Lock", lockedTextures, SendMessageOptions.DontRequireReceiver);
			} else {
				go.gameObject.SendMessage("Unlock", unlockedTextures, SendMessageOptions.DontRequireReceiver);
			}
			icons[offset] = go;
			maxX = pos.x;
			offset++;
		}
	}

	void UpdateTextures () {
		if (icons == null) return;
		// Status can change while the menu is closed, so the textures are sent again on each
		// enable.
		for (int i = 0; i < icons.Length; i++) {
			if (gameControl.themes[i].status == "locked") {
				icons[i].gameObject.SendMessage("Lock", lockedTextures, SendMessageOptions.DontRequireReceiver);
			} else {
				icons[i].gameObject.SendMessage("Unlock", unlockedTextures, SendMessageOptions.DontRequireReceiver);
			}
		}
		// Lock and Unlock put the unselected texture on, so the current pick is re-selected to get
		// its selected texture back.
		if (selectedID != -1) {
			icons[selectedID].gameObject.SendMessage("Select", true, SendMessageOptions.DontRequireReceiver);
		}
	}

	void ForceSelect (int i) {
		// This only moves the row so that icon i sits at the slot. selectedID follows in the next
		// Update, from that position.
		iconParent.localPosition = new Vector3(-i * iconOffset, 0.0f, 0.0f);
		if (gameControl.rewardTheme != string.Empty) {
			flash.SetActive(true);
		} else {
			flash.SetActive(false);
		}
	}

	public void ForceSelectByName (string themeName) {
		// If no theme id matches, this ends at the theme count, one slot past the last icon.
		int selectID = 0;
		foreach (Theme theme in gameControl.themes) {
			if (theme.id == themeName) break;
			selectID++;
		}
		Debug.Log("Force: " + selectID);
		iconParent.localPosition = new Vector3(-selectID * iconOffset, 0.0f, 0.0f);
	}

	public void OnBeginDrag(PointerEventData data) {
		dragging = true;
		// Keeps the row's depth in front of the camera, so pointer positions are turned into world
		// points on the same plane.
		screenPoint = iconCamera.WorldToScreenPoint(iconParent.position);
		// The gap between the row and the pointer keeps the row from jumping under the cursor when
		// the drag starts.
		offset = iconParent.position - iconCamera.ScreenToWorldPoint(new Vector3(data.position.x, data.position.y, screenPoint.z));
	}

	public void OnDrag(PointerEventData data) {
		Vector3 cursor = iconCamera.ScreenToWorldPoint(new Vector3(data.position.x, data.position.y, screenPoint.z));
		// This event's x step, computed before the move.
		lastDelta = cursor.x + offset.x - iconParent.position.x;
		iconParent.position = new Vector3(cursor.x + offset.x, iconParent.position.y, iconParent.position.z);
	}

	public void OnEndDrag(PointerEventData data) {
		dragging = false;
	}

	void CalcClamPrice (Theme whichTheme) {
		if (whichTheme.rarity == Theme.Rarity.Normal) {
			// Normal themes cost 100 clams and every other rarity costs 200. The coin price shown
			// is 20 times that, so 2000 or 4000.
			clamPrice = 100;
		} else {
			clamPrice = 200;
		}
	}

	public void Buy (bool useClams) {
		if (selectedID == -1) return;
		Theme selectedTheme = gameControl.themes[selectedID];
		CalcClamPrice(selectedTheme);
		
		if (selectedTheme.status == "locked") {
			// For a hidden locked theme with a hiddenMenu, DoAction is broadcast on GameControl's
			// object and its children.
			if (selectedTheme.hidden && selectedTheme.hiddenMenu != string.Empty) {
				gameControl.gameObject.BroadcastMessage("DoAction", selectedTheme.hiddenMenu, SendMessageOptions.DontRequireReceiver);
			}
			// Hidden themes can only be bought when cheatsOn is set.
			if (selectedTheme.hidden && !gameControl.cheatsOn) {
				return;
			}
			gameControl.ThemeBuy(selectedID, useClams, clamPrice);
		} else {
			gameControl.ThemeSwitch(selectedID, true);
		}
	}
	
	void Update () {
		if (!dragging) {
			if (iconZoom) {
				// Momentum loses 15% per frame with iconZoom and 9% without. The decay is per
				// frame, not per second.
				lastDelta += (0.0f - lastDelta) * 0.03f * 5.0f;
			} else {
				lastDelta += (0.0f - lastDelta) * 0.03f * 3.0f;
			}
			iconParent.position += new Vector3(lastDelta, 0f, 0f);
			// Past either end, the row's local position closes 30% of the gap each frame, to 0 or
			// to -maxX.
			if (iconParent.position.x > 0f) {
				iconParent.localPosition += (Vector3.zero - iconParent.localPosition) * 0.03f * 10.0f;
			}
			if (iconParent.position.x < -maxX) {
				iconParent.localPosition += (new Vector3(-maxX, iconParent.localPosition.y, iconParent.localPosition.z) - iconParent.localPosition) * 0.03f * 10.0f;
			}
			// Once momentum is nearly gone, the row eases 6% per frame toward the nearest slot.
			// With iconOffset 3 and x = -4, findID = floor(5.5 / 3) = 1, so the target is base x -
			// 3.
			if (Mathf.Abs(lastDelta) < 0.01f) {
				int findID = Mathf.FloorToInt(-(iconParent.localPosition.x - iconOffset * 0.5f) / iconOffset);
				float targetX = iconBasePosition.x - findID * iconOffset;
				iconParent.localPosition += (new Vector3(targetX, iconParent.localPosition.y, iconParent.localPosition.z) - iconParent.localPosition) * 0.03f * 2.0f;
			}
		}

		// This runs every frame, drag or not. Rounding by half an offset makes the icon nearest
		// the centre win.
		int currentID =  Mathf.FloorToInt(-(iconParent.localPosition.x - iconOffset*0.5f) / iconOffset);
		if (selectedID != currentID) {
			// Off either end of the row, the old pick is dropped and selectedID goes back to -1.
			if (currentID < 0 || currentID >= icons.Length) {
				if (selectedID != -1) {
					icons[selectedID].SendMessage("Select", false, SendMessageOptions.DontRequireReceiver);
					selectedID = -1;
				}
			} else {
				if (selectedID != -1) {
				  icons[selectedID].SendMessage("Select", false, SendMessageOptions.DontRequireReceiver);
				}
				selectedID = currentID;
				icons[selectedID].SendMessage("Select", true, SendMessageOptions.DontRequireReceiver);
				// The select sound plays only when a real icon becomes selected, not on deselect.
				gameControl.SoundPlay(selectSound);
			}
			if (selectedID != -1) {
				UpdateBuyButton ();
			} else {
				ShowBurst(false);
			}
		} 
	}

	void ShowBurst(bool on) {
		if (on) {
			starBurst.SetActive(true);
			// The key "theme_<id>" defaults to 1, which is read as new. Any other stored value
			// shows the clam bonus instead.
			int isNew = PlayerPrefs.GetInt("theme_" + gameControl.themes[selectedID].id, 1);
			newGO.SetActive(isNew == 1);
			clamBonusGO.SetActive(!(isNew == 1));
		} else {
			starBurst.SetActive(false);
			newGO.SetActive(false);
			clamBonusGO.SetActive(false);
		}
	}

	void OnEnable () {
		UpdateTextures();
		// The upsell target is shown once and the flag is cleared, so the next opening goes back
		// to the current theme.
		if (gameControl.showUpsell) {
			ForceSelect(gameControl.upsellID);
			gameControl.showUpsell = false;
		} else {
			ForceSelect(gameControl.themeID);
		}
		// selectedID is still the earlier pick at this point, because ForceSelect only moves the
		// row.
		UpdateBuyButton ();
	}

	void UpdateBuyButton () {
		if (selectedID == -1) return;
		Theme selectedTheme = gameControl.themes[selectedID];
		itemName.text = eTranslate.Translate(selectedTheme.title);
		string scoreString = string.Empty;
		// The best score line is shown only when a nonzero score is saved for this theme.
		if (PlayerPrefs.GetInt("bestScore_" + gameControl.themes[selectedID].id, 0) != 0) {
			scoreString = eTranslate.Translate("best") + ": " + PlayerPrefs.GetInt("bestScore_" + gameControl.themes[selectedID].id, 0).ToString();
		}
		scoreTheme.text = scoreString;
		scoreTheme.font = eTranslate.activeFont;
		int isNew = PlayerPrefs.GetInt("theme_" + gameControl.themes[selectedID].id, 1);
		Color c = itemName.color;
		string message = string.Empty;
		if (selectedTheme.hidden) {
			// Themes with a collect key show progress toward specialsRequired. A stored "0" gives
			// the find wording, and any other value gives found x/N.
			if (selectedTheme.collect != string.Empty) {
				string specials = gameControl.GetData(selectedTheme.collect);
				if (specials == "0") {
					adMessage.text = eTranslate.Translate("find") + " "  + gameControl.specialsRequired + " " + eTranslate.Translate(selectedTheme.collect);
				} else {
					adMessage.text = eTranslate.Translate("found") + " "  + specials + "/" + gameControl.specialsRequired + " " + eTranslate.Translate(selectedTheme.collect);
				}
			} else {
				adMessage.text = eTranslate.Translate(selectedTheme.hiddenMessage);
			}
		} else {
			string rarity = string.Empty;
			if (selectedTheme.rarity == Theme.Rarity.Rare) {
				rarity = "rare";
			}
			if (selectedTheme.rarity == Theme.Rarity.Epic) {
				rarity = "epic";
			}
			if (selectedTheme.rarity == Theme.Rarity.Legendary) {
				rarity = "legendary";
			}
			// Normal rarity leaves the message blank.
			if (rarity == string.Empty) {
				adMessage.text = string.Empty;
			} else {
				adMessage.text = eTranslate.Translate(rarity);
			}
		}
		adMessage.font = eTranslate.activeFont;
		CalcClamPrice (selectedTheme);
		if (selectedTheme.status == "locked") {
			// Hidden locked themes keep the play slot, but show the buy sprite and a half-faded
			// name.
			if (selectedTheme.hidden || message == "n/a") {
				buyGO.SetActive(false);
				playGO.SetActive(true);
				buyButtonImage.gameObject.SetActive(true);
				coinPriceText.text = (20*clamPrice).ToString();
				clamPriceText.text = clamPrice.ToString ();
				buyButtonImage.sprite = buySprite;
				buyButtonImage.color = gameControl.buttonForeground;
				itemName.color = new Color(c.r, c.g, c.b, 0.5f);
			} else {
				buyGO.SetActive(true);
				playGO.SetActive(false);
				coinPriceText.text = (20*clamPrice).ToString();
				clamPriceText.text = clamPrice.ToString ();
				buyButtonImage.gameObject.SetActive(false);
				buyButtonText.gameObject.SetActive(true);
				buyButtonText.text = message;
				itemName.color = new Color(c.r, c.g, c.b, 0.5f);
			}
		} else {
			buyGO.SetActive(false);
			playGO.SetActive(true);
			buyButtonText.gameObject.SetActive(false);
			buyButtonImage.gameObject.SetActive(true);
			itemName.color = new Color(c.r, c.g, c.b, 1);
			buyButtonImage.sprite = playSprite;
			buyButtonImage.color = gameControl.buttonForeground;
		}
		// The reward theme gets the burst, unlocked textures and a turbo spin, whatever its stored
		// status is.
		if (gameControl.themes[selectedID].id == gameControl.rewardTheme) {
			ShowBurst(true);
			icons[selectedID].SendMessage("Unlock", unlockedTextures, SendMessageOptions.DontRequireReceiver);
			icons[selectedID].SendMessage("Turbo", SendMessageOptions.DontRequireReceiver);
		} else {
			ShowBurst(false);
		}
	}
}
