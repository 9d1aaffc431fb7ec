// The start: does the engine's part and no more. Builds the scene in code (the engine would load
// it), steps frames with simulated time and turns typed commands into input.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using GooglePlayGames;
using GooglePlayGames.BasicApi.Quests;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Scene
{
	/// <summary>
	/// Set by Build. Status and Do read it, so Build must run before either.
	/// </summary>
	public static GameControl game;
	public static Menu menu;
	/// <summary>
	/// Key pressed by the last "key" command. Do releases it only after the next command has run,
	/// so the key stays down through that command's frames.
	/// </summary>
	static KeyCode heldKey = KeyCode.None;
	/// <summary>
	/// Local position and scale of every object at build time. Show compares against it to report
	/// only objects that moved or were resized. Spawned objects are missing from it and are
	/// compared with the origin and unit scale.
	/// </summary>
	static Dictionary<Transform, (Vector3 at, Vector3 scale)> placed;

	/// <summary>
	/// RectTransform goes to the constructor, so the object is created with it in place of a plain
	/// Transform. Every other type is added after parenting, so under an inactive parent nothing
	/// wakes until Build activates the root.
	/// </summary>
	static GameObject Make(string name, Transform parent, params Type[] types)
	{
		GameObject g = new GameObject(name, types.Where(t => t == typeof(RectTransform)).ToArray());
		g.transform.SetParent(parent);
		foreach (Type t in types.Where(t => t != typeof(RectTransform))) g.AddComponent(t);
		return g;
	}

	static Text Label(string name, Transform parent, string text = "")
	{
		Text label = Make(name, parent, typeof(Text)).GetComponent<Text>();
		label.text = text;
		return label;
	}

	static AudioClip Clip(string name, float length) { return new AudioClip { name = name, length = length }; }
	static Sprite Art(string name) { return new Sprite { name = name }; }
	/// <summary>
	/// Index 0 is the selected variant and index 1 the plain one.
	/// </summary>
	static Texture2D[] Textures(string kind) { return new[] { new Texture2D { name = kind + "Selected" }, new Texture2D { name = kind } }; }

	/// <summary>
	/// The icon is made under the inactive prefabs object and carries a mesh child.
	/// </summary>
	static Theme NewTheme(Transform prefabs, string id, string title, Theme.Rarity rarity)
	{
		Transform icon = Make("Icon_" + id, prefabs).transform;
		Make("Mesh", icon, typeof(MeshRenderer));
		return new Theme { icon = icon, id = id, title = title, rarity = rarity };
	}

	/// <summary>
	/// Builds the whole scene, then activates it: the scripts wake as when the engine loads it.
	/// </summary>
	public static void Build()
	{
		Frames.Reset();
		// Holds one quest whose last argument is a numeric string, the form QuestClaimed in
		// GameControl parses as a clam count.
		PlayGamesPlatform.Instance = new PlayGamesPlatform();
		PlayGamesPlatform.Instance.Quests.all.Add(new Quest("Chest hunter: open 2 chests", "QUEST_EVENT_ID_PLACEHOLDER", 2, "50"));
		// The pointer starts at the middle of the screen.
		Input.mousePosition = new Vector3(Screen.width / 2, Screen.height / 2, 0f);

		// The tag lets Camera.main find this camera. The second camera is handed to the inventory
		// for its icons.
		GameObject cameraObject = Make("Main Camera", null, typeof(Camera));
		cameraObject.tag = "MainCamera";
		cameraObject.transform.position = new Vector3(0f, 0f, -10f);
		Camera iconCamera = Make("IconCamera", null, typeof(Camera)).GetComponent<Camera>();
		iconCamera.transform.position = new Vector3(0f, 0f, -10f);

		GameObject root = new GameObject("GameControl");
		root.SetActive(false);
		Transform prefabs = Make("Prefabs", null).transform;
		// Stays inactive, so its children are only templates: they neither run nor show until
		// cloned.
		prefabs.gameObject.SetActive(false);

		Transform player = Make("Diver", prefabs, typeof(ExplodeDestroy)).transform;
		ExplodeDestroy diver = player.GetComponent<ExplodeDestroy>();
		diver.explosion = Make("Bubbles", prefabs).transform;
		diver.explodeSound = Clip("explode", 0.5f);
		diver.sayings = new[] { Clip("ouch", 0.4f), Clip("blub", 0.4f) };
		Animation swim = Make("Model", player, typeof(Animation)).GetComponent<Animation>();
		swim.AddClip(new AnimationClip { name = "swim" }, "swim");
		swim.AddClip(new AnimationClip { name = "dash" }, "dash");
		Collider body = Make("Body", player, typeof(Collider)).GetComponent<Collider>();
		// The Player tag goes on the collider child, not on the Diver root.
		body.tag = "Player";
		body.size = new Vector3(0.6f, 0.6f, 1f);
		player.position = new Vector3(0f, -2f, 0f);

		Transform jellyfish = Make("Jellyfish", prefabs, typeof(Scroller), typeof(GameEnder), typeof(Collider)).transform;
		jellyfish.GetComponent<Scroller>().wrapDistance = 1.5f;
		// The obstacle's collider is a trigger, with a GameEnder beside it.
		jellyfish.GetComponent<Collider>().isTrigger = true;
		jellyfish.GetComponent<Collider>().size = new Vector3(0.8f, 0.8f, 1f);

		Theme hidden = NewTheme(prefabs, "pearl", "Pearl Diver", Theme.Rarity.Epic);
		// Hidden keeps this theme out of GameControl.PickTheme, so it never appears as an upsell
		// or a chest character.
		hidden.hidden = true;
		hidden.collect = "chests_unlocked";
		// The source that GameControl.Awake fetches and SoundPlay plays through.
		root.AddComponent<AudioSource>();
		game = root.AddComponent<GameControl>();
		// Index 0 is the theme LoadSaved always treats as owned.
		game.themes = new[] { NewTheme(prefabs, "scuba", "Scuba Diver", Theme.Rarity.Normal), NewTheme(prefabs, "mermaid", "Mermaid", Theme.Rarity.Rare),
			NewTheme(prefabs, "submarine", "Submarine", Theme.Rarity.Legendary), hidden };
		game.playerPrefab = player;
		game.obstaclePrefabs = new[] { jellyfish };

		// Made a child of the root, so GameControl's broadcasts of DoAction and UpdateUI reach the
		// menu and every screen.
		menu = Make("Menu", root.transform, typeof(Menu), typeof(MenuControl)).GetComponent<Menu>();
		menu.soundPress = Clip("press", 0.3f);
		menu.soundRelease = Clip("release", 0.2f);
		Transform m = menu.transform;
		foreach (string screen in new[] { "Title", "Game", "Main", "Pause", "Settings", "Shop", "GameOver", "Inventory", "Gift", "Unlock", "UnlockCoins",
			"RewardCoins", "RewardClams", "RewardTheme", "RewardCoinDoubler", "FadeOut", "Instructs", "Tutorial", "TutorialQuestion", "Credits",
			"Crash", "RateUs", "Language", "CoinDoubler", "FriendCoins", "PiggyBankOpen", "Offer", "Cheat" })
		{
			// Each screen gets a heading label with its own name, so Show names the screens that
			// are visible.
			Label(screen + "Heading", Make(screen, m).transform, screen);
		}
		Transform title = m.Find("Title"), hud = m.Find("Game"), main = m.Find("Main"), settings = m.Find("Settings"), over = m.Find("GameOver");

		Make("Arrow", title, typeof(PingPong)).GetComponent<PingPong>().endOffset = new Vector3(0f, 0.5f, 0f);
		Make("StoreBadge", title, typeof(Image), typeof(PlatformImage)).GetComponent<PlatformImage>().androidImage = Art("playBadge");
		PulseColor startGlow = Make("StartButton", title, typeof(Image), typeof(PulseColor)).GetComponent<PulseColor>();
		startGlow.startColor = new Color(1f, 1f, 1f);
		startGlow.endColor = new Color(1f, 0.8f, 0.2f);
		startGlow.duration = 0.5f;
		HideObject tutorialAsk = Make("TutorialAsk", title, typeof(HideObject)).GetComponent<HideObject>();
		tutorialAsk.data = "tutorial";
		tutorialAsk.objectToHide = Label("TutorialButton", tutorialAsk.transform, "Tutorial?").gameObject;

		Label("Score", hud, "0").gameObject.AddComponent<ScoreUI>();
		hud.Find("Score").gameObject.AddComponent<iPhoneXOffset>();
		hud.gameObject.AddComponent<FPSUI>();

		GiftButton giftButton = Make("GiftButton", main, typeof(Pulse), typeof(GiftButton)).GetComponent<GiftButton>();
		giftButton.badgeGO = Make("Badge", giftButton.transform).gameObject;
		Label("BadgeCount", giftButton.badgeGO.transform);

		foreach (string setting in new[] { "sound", "tutorial", "battery", "cheats" })
		{
			// The label name matches a GameControl toggle key, so each row shows that toggle's
			// saved state.
			Label(setting, settings, setting).gameObject.AddComponent<OnOffUI>().data = setting;
		}
		HideObject cheatRow = Make("CheatRow", settings, typeof(HideObject)).GetComponent<HideObject>();
		cheatRow.data = "cheats";
		cheatRow.objectToHide = Label("CheatButton", cheatRow.transform, "Cheats").gameObject;

		foreach (string product in new[] { "com.elvonia.dive.piggy", "com.elvonia.Dive.CoinDoubler", "com.elvonia.dive.holiday_pack" })
		{
			// The button is named after the text that follows the product ID's last dot, so the
			// coin doubler's button is called CoinDoubler.
			IAPButton button = Make(product.Substring(product.LastIndexOf('.') + 1), m.Find("Shop"), typeof(IAPButton)).GetComponent<IAPButton>();
			button.productID = product;
			button.titleLabel = Label("Title", button.transform);
			button.priceLabel = Label("Price", button.transform);
		}
		Label("Message", m.Find("Shop")).gameObject.AddComponent<MessageUI>();

		// RectTransform is listed first, but Make filters it out to the constructor whatever its
		// place in the list.
		Text finalScore = Make("FinalScore", over, typeof(RectTransform), typeof(Text), typeof(Jiggle), typeof(ScoreUI)).GetComponent<Text>();
		finalScore.GetComponent<Jiggle>().amplitude = 5f;
		over.gameObject.AddComponent<GameOverShow>().objectsToShow = new[] { Label("RunOver", over, "Run over").gameObject };
		Transform featureRoot = Make("Feature", over, typeof(Button), typeof(FeatureControl)).transform;
		// The slot names are the values GameControl.FeatureChoose picks. Each inner button drops
		// "Active", so the OpenChestActive slot holds OpenChest, while MoreGames holds an object
		// of the same name.
		foreach (string feature in new[] { "OpenChestActive", "GoFishingActive", "WatchVideoActive", "CoinDoublerActive", "PromoActive", "RateUsActive", "MoreGames" })
		{
			Transform slot = Make(feature, featureRoot).transform;
			Make(feature.Replace("Active", string.Empty), slot, typeof(CanvasGroup), typeof(FeatureButton));
		}
		Make("PromoIcon", featureRoot.Find("PromoActive"), typeof(Image), typeof(PromoImage));

		BuildInventory(m.Find("Inventory"), iconCamera);

		Transform gifts = m.Find("Gift");
		for (int day = 0; day <= 6; day++)
		{
			GiftCollect gift = Make(day == 0 ? "Hourly" : "Day" + day, gifts, typeof(CanvasGroup), typeof(Pulse), typeof(GiftCollect)).GetComponent<GiftCollect>();
			gift.day = day;
			// Day 0 is the hourly gift, worth 5. Day d is worth d × 10, so day 6 gives 60.
			gift.reward = day == 0 ? 5 : day * 10;
			gift.mainLabel = Label("Main", gift.transform);
			gift.starLabel = Label("Star", gift.transform);
			gift.checkmark = Label("Check", gift.transform, "checked").gameObject;
		}

		// GameControl.OpenChest opens Unlock and GoFishing opens UnlockCoins. Unlock opens itself
		// after 1 s with nothing to hide, while UnlockCoins waits and hides its two buy buttons.
		foreach (string chest in new[] { "Unlock", "UnlockCoins" })
		{
			OpenTreasure treasure = m.Find(chest).gameObject.AddComponent<OpenTreasure>();
			Animation lid = Make("Chest", treasure.transform, typeof(Animation)).GetComponent<Animation>();
			lid.AddClip(new AnimationClip { name = "open" }, "open");
			treasure.animationToPlay = new[] { lid };
			treasure.openSound = Clip("chestOpen", 1f);
			treasure.dudSound = Clip("dud", 0.3f);
			treasure.secondsBeforeNextMenu = 2f;
			treasure.buttonsToHide = chest == "Unlock" ? new GameObject[0] : new[] { Make("BuyCoins", treasure.transform, typeof(Button)).gameObject, Make("BuyClams", treasure.transform, typeof(Button)).gameObject };
			treasure.autoOpenAfterSeconds = chest == "Unlock" ? 1f : 0f;
		}
		Make("Icon", m.Find("RewardTheme"), typeof(RewardIcon));

		GameObject fade = Make("Fade", m.Find("FadeOut"), typeof(CanvasGroup), typeof(Image), typeof(Fader));
		fade.GetComponent<CanvasGroup>().alpha = 0f;
		// Covered in 0.75 s, when Menu's RestartCR reloads the scene.
		fade.GetComponent<Fader>().duration = 0.75f;
		Instructions lines = Label("Lines", m.Find("Instructs")).gameObject.AddComponent<Instructions>();
		lines.lines = new[] { "Move your finger to steer", "Hold to dash past the jellyfish" };
		Instructions steps = Label("Steps", m.Find("Tutorial")).gameObject.AddComponent<Instructions>();
		steps.lines = new[] { "Tap to see the next tip", "Dashing stops the jellyfish drifting" };
		steps.waitForKeyPress = true;
		HideTimer hint = m.Find("Instructs").gameObject.AddComponent<HideTimer>();
		hint.hide = new[] { Label("Hint", m.Find("Instructs"), "Get ready").gameObject };
		hint.show = new[] { Label("Go", m.Find("Instructs"), "Go!").gameObject };
		hint.hideAfterSeconds = 3f;
		hint.showAfterSeconds = 2f;
		Make("OfferPicture", m.Find("Offer"), typeof(Image), typeof(OfferImage));

		// Recorded before activation, so any move made when scripts wake or later is reported by
		// Show.
		placed = Frames.All().ToDictionary(g => g.transform, g => (g.transform.localPosition, g.transform.localScale));
		// Activation wakes every script. The frame that follows lets first-frame work run before
		// Main prints the first status.
		root.SetActive(true);
		Frames.Step(FrameTime());
	}

	static void BuildInventory(Transform screen, Camera iconCamera)
	{
		Inventory inventory = screen.gameObject.AddComponent<Inventory>();
		inventory.iconCamera = iconCamera;
		inventory.iconParent = Make("Icons", screen).transform;
		inventory.iconOffset = 2f;
		inventory.iconZoom = true;
		inventory.selectSound = Clip("select", 0.1f);
		inventory.newGO = Label("New", screen, "New!").gameObject;
		inventory.clamBonusGO = Label("ClamBonus", screen, "Clam bonus!").gameObject;
		inventory.starBurst = Make("StarBurst", screen).gameObject;
		inventory.flash = Make("Flash", screen).gameObject;
		inventory.buyGO = Make("Buy", screen).gameObject;
		inventory.playGO = Make("Play", screen).gameObject;
		inventory.coinPriceText = Label("CoinPrice", inventory.buyGO.transform);
		inventory.clamPriceText = Label("ClamPrice", inventory.buyGO.transform);
		inventory.buyButtonText = Label("BuyButtonText", inventory.playGO.transform);
		inventory.buyButtonImage = Make("BuyButtonImage", inventory.playGO.transform, typeof(Image)).GetComponent<Image>();
		inventory.itemName = Label("ItemName", screen);
		inventory.scoreTheme = Label("ScoreTheme", screen);
		inventory.adMessage = Label("AdMessage", screen);
		inventory.characterCounter = Label("CharacterCounter", screen);
		inventory.playSprite = Art("play");
		inventory.buySprite = Art("buy");
		inventory.chestSprite = Art("chest");
		inventory.unlockedTextures = Textures("unlocked");
		inventory.lockedTextures = Textures("locked");
		inventory.hiddenTextures = Textures("hidden");
		InventoryItem starter = Make("StarterItem", screen, typeof(InventoryItem)).GetComponent<InventoryItem>();
		starter.id = "starter";
		inventory.startItems = new[] { starter };
		inventory.endItems = new InventoryItem[0];
	}

	/// <summary>
	/// Seconds per frame at the target rate, or at 60 when none is set. Battery mode's 30 gives
	/// about 0.033 s.
	/// </summary>
	static float FrameTime() { return 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60); }

	/// <summary>
	/// Steps whole frames until the time is covered, and the 1e-4 slack stops rounding from adding
	/// a frame. At 60 fps, Wait(0.5) steps 30 frames and Wait(FrameTime()) steps one. The frame
	/// time is read afresh on each step.
	/// </summary>
	static void Wait(float seconds)
	{
		for (float t = 0f; t < seconds - 1e-4f; t += FrameTime()) Frames.Step(FrameTime());
	}

	/// <summary>
	/// Runs one typed command and answers with what it printed; false when the game has quit.
	/// </summary>
	public static bool Do(string line)
	{
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// Cleared here, so only a successful "key" command leaves a key held for the next command.
		KeyCode wasHeld = heldKey;
		heldKey = KeyCode.None;
		string command = words.Length > 0 ? words[0] : string.Empty;
		float x, y;
		try
		{
			// Most branches step one frame so the game reacts before the status line. Click and
			// Drag step their own frames, and show and quit step none.
			if (command == "tap" && words.Length == 2) { menu.DoAction(words[1]); Wait(FrameTime()); }
			else if (command == "click" && words.Length >= 3) Click(words[1], words[2], words.Length > 3 ? words[3] : null);
			else if (command == "key" && words.Length == 2 && Enum.TryParse(words[1], true, out heldKey) && heldKey != KeyCode.None) { Input.Press(heldKey); Wait(FrameTime()); }
			else if (command == "pointer" && words.Length == 3 && float.TryParse(words[1], out x) && float.TryParse(words[2], out y)) { Input.mousePosition = new Vector3(x, y, 0f); Wait(FrameTime()); }
			else if (command == "hold" || command == "release") { Input.Pointer(command == "hold"); Wait(FrameTime()); }
			else if (command == "drag" && words.Length == 3 && float.TryParse(words[1], out x) && float.TryParse(words[2], out y)) Drag(x, y);
			else if (command == "wait" && words.Length == 2 && float.TryParse(words[1], out x)) Wait(x);
			else if (command == "show") Show();
			else if (command == "quit") return false;
			else { heldKey = KeyCode.None; Console.WriteLine("unknown command: " + line.Trim() + " (tap, click, key, pointer, hold, release, drag, wait, show, quit)"); }
		}
		catch (Exception e)
		{
			// As the engine does with a button's handler: the exception is logged and play goes on.
			Debug.LogException(e is TargetInvocationException ? e.InnerException : e);
		}
		// The previous command's key is released after this command's frames have run with it
		// held.
		if (wasHeld != KeyCode.None) Input.Release(wasHeld);
		Frames.Repaint();
		Console.WriteLine(Status());
		// Also false once Application.quitting is set, so a quit from game code ends the loop in
		// Program.Main too.
		return !Application.quitting;
	}

	/// <summary>
	/// The first active object with that name in Frames.All order. Inactive objects of the same
	/// name are skipped.
	/// </summary>
	static GameObject Find(string name) { return Frames.All().FirstOrDefault(g => g.activeInHierarchy && g.name == name); }

	/// <summary>
	/// Walks from the object up through its parents and calls the first public method of that name
	/// declared in the game's assembly, which keeps out engine methods. So "click Feature
	/// FeatureShow" reaches GameControl on the root when nothing nearer has that method. Without an
	/// argument each parameter gets its default value, and with one the same string is converted to
	/// each parameter's type. Invoke wraps a thrown exception in TargetInvocationException, which
	/// Do unwraps before logging.
	/// </summary>
	static void Click(string objectName, string methodName, string argument)
	{
		GameObject target = Find(objectName);
		if (target == null) { Console.WriteLine("no active object: " + objectName); return; }
		for (Transform t = target.transform; t != null; t = t.parent)
		{
			foreach (Component c in t.gameObject.GetComponents<Component>())
			{
				MethodInfo method = c.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.Instance);
				if (method == null || method.DeclaringType.Assembly != typeof(GameControl).Assembly) continue;
				method.Invoke(c, method.GetParameters().Select(p => argument == null ? p.DefaultValue : Convert.ChangeType(argument, p.ParameterType)).ToArray());
				Wait(FrameTime());
				return;
			}
		}
		Console.WriteLine("no method " + methodName + " on " + objectName);
	}

	/// <summary>
	/// Drags across the middle of the screen in ten frames, as the event system hands it to the
	/// drag handler that is showing.
	/// </summary>
	static void Drag(float fromX, float toX)
	{
		// The first active behaviour that handles drags. It is also called as a begin and end drag
		// handler.
		MonoBehaviour handler = Frames.All().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<MonoBehaviour>()).OfType<MonoBehaviour>().FirstOrDefault(c => c is IDragHandler);
		if (handler == null) { Console.WriteLine("nothing to drag"); return; }
		PointerEventData data = new PointerEventData { position = new Vector2(fromX, Screen.height / 2) };
		((IBeginDragHandler)handler).OnBeginDrag(data);
		for (int i = 1; i <= 10; i++)
		{
			// The pointer moves a tenth of the way each step, so a drag from 100 to 300 passes
			// 120, 140 and so on to 300, at half the screen height.
			data.position = new Vector2(fromX + (toX - fromX) * i / 10f, Screen.height / 2);
			((IDragHandler)handler).OnDrag(data);
			Frames.Step(FrameTime());
		}
		((IEndDragHandler)handler).OnEndDrag(data);
		Wait(FrameTime());
	}

	public static string Screens()
	{
		// Uses activeSelf, so a screen counts by its own flag. The HUD screen named Game is never
		// listed.
		return string.Join(",", menu.menus.Where(s => s.gameObject.activeSelf && s.name != "Game").Select(s => s.name));
	}

	public static string Status()
	{
		return "screen " + Screens() + " | state " + game.state + " | score " + game.score + " | coins " + game.coins + " | clams " + game.clams;
	}

	/// <summary>
	/// Two decimals each, so (1, 0.5) prints "(1.00, 0.50)".
	/// </summary>
	static string Of(params float[] values) { return "(" + string.Join(", ", values.Select(v => v.ToString("0.00"))) + ")"; }

	/// <summary>
	/// The visible labels, then a line for each visible object with an image, an alpha, or a place
	/// or scale other than the scene gave it (spawned objects: other than none), then the fonts.
	/// </summary>
	static void Show()
	{
		GameObject[] visible = Frames.All().Where(g => g.activeInHierarchy).ToArray();
		Text[] labels = visible.Select(g => g.GetComponent<Text>()).Where(label => label != null && label.enabled).ToArray();
		// A label whose colour alpha is below 1 is marked dimmed.
		foreach (Text label in labels) Console.WriteLine("  " + label.name + ": " + label.text + (label.color.a < 1f ? " (dimmed)" : string.Empty));
		foreach (GameObject g in visible)
		{
			Image image = g.GetComponent<Image>();
			CanvasGroup group = g.GetComponent<CanvasGroup>();
			Transform t = g.transform;
			(Vector3 at, Vector3 scale) put = placed.TryGetValue(t, out var p) ? p : (Vector3.zero, Vector3.one);
			// The move check compares local values within 1e-3, but a moved object is printed with
			// its world position.
			string line = (image ? " image " + (image.sprite ? image.sprite.name : "none") + " " + Of(image.color.r, image.color.g, image.color.b, image.color.a) : string.Empty)
				+ (group ? " alpha " + group.alpha.ToString("0.00") : string.Empty)
				+ ((t.localPosition - put.at).magnitude > 1e-3f || (t.localScale - put.scale).magnitude > 1e-3f ? " at " + Of(t.position.x, t.position.y, t.position.z) + " scale " + Of(t.localScale.x, t.localScale.y, t.localScale.z) : string.Empty);
			if (line != string.Empty) Console.WriteLine("  " + g.name + ":" + line);
		}
		// Each font name is listed once, and labels without a font are left out.
		Console.WriteLine("  fonts: " + string.Join(", ", labels.Where(label => label.font).Select(label => label.font.name).Distinct()));
	}
}
