/*
 * Runs one diving game at a time and keeps the player's wallet and unlocks. GameStart moves the
 * state string from title to playing, then Update turns scrolled distance into the score, spawns
 * obstacles on a timer and reports dash changes. GameOver moves it to gameover and banks the score
 * as coins, and GameReload returns it to title. Every change to coins, clams or themes is written
 * to PlayerPrefs and then broadcast to the children as UpdateUI, and screens are changed by
 * broadcasting DoAction. Chests, rewards, store purchases and videos all pay out through AddCoin,
 * AddClam or ThemeUnlock.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace Bradenix.Game { }

/// <summary>
/// The game's core on the root object. Menu and every screen are its children, so DoAction and
/// UpdateUI are broadcast down to them. Coins, clams, the theme, theme statuses, toggles and the
/// coin doubler are kept in PlayerPrefs.
/// </summary>
public class GameControl : MonoBehaviour
{
	/// <summary>
	/// Raised only when the dash state changes, not on every frame.
	/// </summary>
	public delegate void DashListener(bool dashing);
	public event DashListener dashListener;

	public Theme[] themes;
	public int specialsRequired = 10;
	public Color buttonForeground = Color.white;
	public string mode = "steering";
	/// <summary>
	/// Only the magnitude is used. At 3 units a second, the score rises by 3 a second.
	/// </summary>
	public Vector3 scrollVector = new Vector3(0f, -3f, 0f);
	public float timeMultiplier = 1.0f;
	public string gameID = "diverdash";
	public string leaderboardID = "leaderboard_best";
	public Transform playerPrefab;
	public Transform[] obstaclePrefabs;
	public float spawnInterval = 1.5f;
	public float spawnRangeX = 2.0f;
	public float spawnY = 7.0f;
	public int rewardCoins = 100;
	public int rewardClams = 20;
	public int rewardClamBonus = 10;
	public int videoCoins = 50;
	public int piggyClams = 500;
	public int holidayClams = 1000;

	/// <summary>
	/// Takes the values "title", "playing" and "gameover". GameStart, GameOver and GameReload each
	/// act only from the state before them.
	/// </summary>
	[HideInInspector] public string state = "title";
	[HideInInspector] public int score;
	[HideInInspector] public int coins;
	[HideInInspector] public int clams;
	[HideInInspector] public int themeID;
	[HideInInspector] public string rewardTheme = string.Empty;
	[HideInInspector] public bool showUpsell;
	[HideInInspector] public int upsellID;
	[HideInInspector] public bool cheatsOn;
	[HideInInspector] public bool coinDoublerUnlocked;
	/// <summary>
	/// One of the slot names FeatureChoose sets, which FeatureShow switches on.
	/// </summary>
	[HideInInspector] public string feature = "MoreGames";
	[HideInInspector] public string message = string.Empty;
	/// <summary>
	/// "coins", "clams" or "character", chosen by ChooseReward and paid out by Reward.
	/// </summary>
	[HideInInspector] public string reward = string.Empty;
	[HideInInspector] public bool dashing;

	const string piggyID = "com.elvonia.dive.piggy";
	const string coinDoublerID = "com.elvonia.Dive.CoinDoubler";
	const string holidayPackID = "com.elvonia.dive.holiday_pack";
	/// <summary>
	/// The toggles GetData answers "on" or "off" for, with their values before the first change.
	/// </summary>
	static readonly Dictionary<string, string> toggles = new Dictionary<string, string> {
		{ "sound", "on" }, { "tutorial", "on" }, { "battery", "off" }, { "cheats", "off" }, { "adDebug", "off" } };

	AudioSource audioSource;
	Transform player;
	List<Transform> obstacles = new List<Transform>();
	float distance;
	float spawnTimer;
	/// <summary>
	/// Extra chest opens allowed while the bonus timer runs. Only CheatFreebieIncr adds to it, and
	/// it is not saved.
	/// </summary>
	int freebies;

	void Awake()
	{
		audioSource = GetComponent<AudioSource>();
		// Needs themes to be set already, since LoadSaved marks each theme's status.
		LoadSaved();
		eGift.Initialize();
		eIAP.Initialize(new string[] { piggyID, coinDoublerID, holidayPackID });
		eAds.Initialize(gameID);
		ePromo.Initialize();
		eSocial.Initialize(gameID);
		eNotifications.Initialize(buttonForeground);
		eNotifications.Clear();
		// Static, so a scene built again replaces the listener rather than adding a second one.
		eQuests.onClaimed -= QuestClaimed;
		eQuests.onClaimed += QuestClaimed;
	} //Awake

	/// <summary>
	/// A claimed quest's reward data is a clam count.
	/// </summary>
	static void QuestClaimed(string data)
	{
		((GameControl)FindObjectOfType(typeof(GameControl))).ClaimClams(int.Parse(data));
	} //QuestClaimed

	/// <summary>
	/// CheatClearAll calls it again after clearing PlayerPrefs, so every value falls back to its
	/// default.
	/// </summary>
	void LoadSaved()
	{
		coins = PlayerPrefs.GetInt("coins", 0);
		clams = PlayerPrefs.GetInt("clams", 0);
		themeID = PlayerPrefs.GetInt("themeID", 0);
		for (int i = 0; i < themes.Length; i++)
		{
			// The first theme is always owned.
			bool owned = i == 0 || PlayerPrefs.GetString("status_" + themes[i].id, "locked") == "unlocked";
			themes[i].status = owned ? "unlocked" : "locked";
		}
		coinDoublerUnlocked = PlayerPrefs.GetInt("coinDoubler", 0) == 1;
		cheatsOn = GetData("cheats") == "on";
		Application.targetFrameRate = GetData("battery") == "on" ? 30 : 60;
		eBonusTimer.Initialize();
		eTranslate.Initialize();
		eAds.testMode = GetData("adDebug") == "on";
	} //LoadSaved

	public void SoundPlay(AudioClip clip)
	{
		if (clip && GetData("sound") == "on") audioSource.PlayOneShot(clip);
	} //SoundPlay

	public void SoundPlayDelay(AudioClip clip, float delay)
	{
		StartCoroutine(SoundPlayDelayCR(clip, delay));
	} //SoundPlayDelay

	IEnumerator SoundPlayDelayCR(AudioClip clip, float delay)
	{
		// Counts scaled game time, so a time scale of 0 holds the sound back.
		float done = Time.time + delay;
		while (Time.time < done) yield return null;
		SoundPlay(clip);
	} //SoundPlayDelayCR

	//Run
	public void GameStart()
	{
		if (state != "title") return;
		state = "playing";
		score = 0;
		distance = 0f;
		spawnTimer = 0f;
		rewardTheme = string.Empty;
		// An existing player is reused, not cloned again.
		if (player == null) player = Instantiate(playerPrefab);
		eAds.BannerShow(false);
		gameObject.BroadcastMessage("UpdateScoreUI", score, SendMessageOptions.DontRequireReceiver);
	} //GameStart

	void Update()
	{
		if (state != "playing") return;

		// The score is the distance scrolled so far.
		distance += scrollVector.magnitude * Time.deltaTime * timeMultiplier;
		// Broadcasts only when the whole number changes. At 60 fps, with a magnitude of 3 and a
		// multiplier of 1, distance grows 0.05 a frame, so the score changes every 20 frames.
		if ((int)distance != score)
		{
			score = (int)distance;
			gameObject.BroadcastMessage("UpdateScoreUI", score, SendMessageOptions.DontRequireReceiver);
		}

		// Dashing means the primary button is held.
		bool held = Input.GetMouseButton(0);
		if (held != dashing)
		{
			dashing = held;
			if (dashListener != null) dashListener(dashing);
		}

		spawnTimer += Time.deltaTime;
		if (spawnTimer >= spawnInterval && obstaclePrefabs.Length > 0)
		{
			// Reset to zero rather than reduced, so any time past the interval is dropped.
			spawnTimer = 0f;
			// x falls between -2 and 2 with the default range. The clone is handed its place
			// through an Init message.
			Vector3 position = new Vector3(Random.Range(-spawnRangeX, spawnRangeX), spawnY, 0f);
			Transform obstacle = Instantiate(obstaclePrefabs[Random.Range(0, obstaclePrefabs.Length)]);
			obstacle.gameObject.SendMessage("Init", position);
			obstacles.Add(obstacle);
		}
	} //Update

	public void GameOver()
	{
		if (state != "playing") return;
		state = "gameover";
		string bestKey = "bestScore_" + themes[themeID].id;
		// The best score is kept per theme.
		if (score > PlayerPrefs.GetInt(bestKey, 0)) PlayerPrefs.SetInt(bestKey, score);
		// With the coin doubler, a score of 37 banks 74 coins.
		AddCoin(coinDoublerUnlocked ? score * 2 : score);
		eSocial.ReportScore(score, leaderboardID);
		eTracker.IncrInt("games_played", 1, true);
		eAds.BannerShow(true);
		MenuAction("GameOver");
	} //GameOver

	public void GameReload()
	{
		// Destroyed objects read as null and are skipped.
		foreach (Transform obstacle in obstacles) if (obstacle != null) Destroy(obstacle.gameObject);
		obstacles.Clear();
		if (player == null) player = Instantiate(playerPrefab);
		score = 0;
		gameObject.BroadcastMessage("UpdateScoreUI", score, SendMessageOptions.DontRequireReceiver);
		dashing = false;
		// The time scale is restored in case the game was left paused.
		Time.timeScale = 1f;
		state = "title";
		RefreshUI();
	} //GameReload

	public void QuitGame()
	{
		// A notification is scheduled for when the bonus timer runs out.
		eNotifications.Schedule(eBonusTimer.SecondsToGo());
		Application.Quit();
	} //QuitGame

	public void RefreshUI()
	{
		gameObject.BroadcastMessage("UpdateUI", SendMessageOptions.DontRequireReceiver);
	} //RefreshUI

	void MenuAction(string action)
	{
		gameObject.BroadcastMessage("DoAction", action, SendMessageOptions.DontRequireReceiver);
	} //MenuAction

	//Money
	public void AddCoin(int amount)
	{
		coins += amount;
		PlayerPrefs.SetInt("coins", coins);
		RefreshUI();
	} //AddCoin

	public void AddClam(int amount)
	{
		clams += amount;
		PlayerPrefs.SetInt("clams", clams);
		RefreshUI();
	} //AddClam

	public void ClaimClams(int amount)
	{
		AddClam(amount);
	} //ClaimClams

	//Settings
	public string GetData(string key)
	{
		// coinDoubler is read from the field and toggles from saved strings. Any other key is a
		// saved int as text, "0" when unset.
		if (key == "coinDoubler") return coinDoublerUnlocked ? "on" : "off";
		if (toggles.ContainsKey(key)) return PlayerPrefs.GetString(key, toggles[key]);
		return PlayerPrefs.GetInt(key, 0).ToString();
	} //GetData

	bool Toggle(string key)
	{
		// Any value other than "on" turns the toggle on.
		bool on = GetData(key) != "on";
		PlayerPrefs.SetString(key, on ? "on" : "off");
		return on;
	} //Toggle

	public void SoundToggle()
	{
		Toggle("sound");
		RefreshUI();
	} //SoundToggle

	public void TutorialToggle()
	{
		Toggle("tutorial");
		RefreshUI();
	} //TutorialToggle

	public void BatteryToggle()
	{
		Application.targetFrameRate = Toggle("battery") ? 30 : 60;
		RefreshUI();
	} //BatteryToggle

	public void CheatToggle()
	{
		cheatsOn = Toggle("cheats");
		RefreshUI();
	} //CheatToggle

	public void AdDebugToggle()
	{
		eAds.testMode = Toggle("adDebug");
		eAds.Initialize(gameID);
		RefreshUI();
	} //AdDebugToggle

	public void TutorialDone()
	{
		PlayerPrefs.SetString("tutorial", "off");
	} //TutorialDone

	//Themes
	public void ThemeBuy(int id, bool useClams, int clamPrice)
	{
		if (useClams)
		{
			if (clams < clamPrice) return;
			AddClam(-clamPrice);
		}
		else
		{
			// The coin price is 20 times the clam price, so 100 clams equals 2000 coins. When the
			// player cannot afford it, nothing is bought and nothing changes.
			if (coins < 20 * clamPrice) return;
			AddCoin(-20 * clamPrice);
		}
		ThemeUnlock(id);
		// A bought theme also becomes the current one.
		ThemeSwitch(id, false);
		MenuAction("Inventory");
	} //ThemeBuy

	void ThemeUnlock(int id)
	{
		themes[id].status = "unlocked";
		PlayerPrefs.SetString("status_" + themes[id].id, "unlocked");
	} //ThemeUnlock

	public void ThemeSwitch(int id, bool goBack)
	{
		themeID = id;
		PlayerPrefs.SetInt("themeID", id);
		PlayerPrefs.SetInt("theme_" + themes[id].id, 0);
		RefreshUI();
		if (goBack) MenuAction("Back");
	} //ThemeSwitch

	/// <summary>
	/// A random theme that is not hidden (and, with lockedOnly, not yet owned); -1 when none is.
	/// </summary>
	int PickTheme(bool lockedOnly)
	{
		List<int> found = new List<int>();
		for (int i = 0; i < themes.Length; i++)
		{
			// With lockedOnly, owned themes are skipped too.
			if (!themes[i].hidden && (!lockedOnly || themes[i].status == "locked")) found.Add(i);
		}
		return found.Count == 0 ? -1 : found[Random.Range(0, found.Count)];
	} //PickTheme

	public void ShowUpsell()
	{
		int id = PickTheme(true);
		if (id == -1) return;
		upsellID = id;
		showUpsell = true;
		MenuAction("Inventory");
	} //ShowUpsell

	public void BuyUpsell()
	{
		// Normal themes cost 100 clams, and any other rarity costs 200.
		ThemeBuy(upsellID, true, themes[upsellID].rarity == Theme.Rarity.Normal ? 100 : 200);
	} //BuyUpsell

	public void UpdateCharacterRewardIcon()
	{
		int id = PickTheme(true);
		rewardTheme = id == -1 ? string.Empty : themes[id].id;
		RefreshUI();
	} //UpdateCharacterRewardIcon

	//Chests and rewards
	public void OpenChest()
	{
		// When the bonus timer has run out, the chest is free and the timer restarts. Otherwise a
		// freebie is spent, and with none left nothing happens.
		if (eBonusTimer.SecondsToGo() > 0)
		{
			if (freebies <= 0) return;
			freebies--;
		}
		else eBonusTimer.Restart();
		ChooseReward();
		MenuAction("Unlock");
	} //OpenChest

	public void GoFishing()
	{
		// Needs at least 100 coins.
		if (coins < 100) return;
		ChooseReward();
		MenuAction("UnlockCoins");
	} //GoFishing

	void ChooseReward()
	{
		string[] rewards = { "coins", "clams", "character" };
		// The three rewards are equally likely. Only a character reward sets rewardTheme.
		reward = rewards[Random.Range(0, rewards.Length)];
		if (reward == "character") rewardTheme = themes[PickTheme(false)].id;
	} //ChooseReward

	/// <summary>
	/// Grants the chosen reward. A character becomes the current theme; one already owned gives a
	/// clam bonus instead.
	/// </summary>
	public void Reward()
	{
		if (reward == "coins")
		{
			AddCoin(rewardCoins);
			MenuAction("RewardCoins");
		}
		else if (reward == "clams")
		{
			AddClam(rewardClams);
			MenuAction("RewardClams");
		}
		else if (reward == "character")
		{
			int id = System.Array.FindIndex(themes, t => t.id == rewardTheme);
			// A character already owned pays the clam bonus, but it still becomes the current
			// theme.
			if (themes[id].status == "unlocked") AddClam(rewardClamBonus);
			else ThemeUnlock(id);
			themeID = id;
			PlayerPrefs.SetInt("themeID", id);
			RefreshUI();
			MenuAction("RewardTheme");
		}
	} //Reward

	//Features
	public void FeatureChoose()
	{
		// Checked in this order, so a finished bonus timer always wins and MoreGames comes last.
		if (eBonusTimer.SecondsToGo() <= 0) feature = "OpenChestActive";
		else if (coins >= 100) feature = "GoFishingActive";
		else if (eAds.VideoIsReady()) feature = "WatchVideoActive";
		else if (!coinDoublerUnlocked && eIAP.ready) feature = "CoinDoublerActive";
		else if (ePromo.ready && ePromo.fresh) feature = "PromoActive";
		else if (PlayerPrefs.GetInt("rated", 0) == 0) feature = "RateUsActive";
		else feature = "MoreGames";
	} //FeatureChoose

	public void FeatureShow()
	{
		switch (feature)
		{
			case "OpenChestActive": OpenChest(); break;
			case "GoFishingActive": GoFishing(); break;
			case "WatchVideoActive": VideoShow("videoCoins"); break;
			case "CoinDoublerActive": MenuAction("CoinDoubler"); break;
			case "PromoActive": ePromo.Download(); break;
			case "RateUsActive": MenuAction("RateUs"); break;
			default: MoreGames(); break;
		}
	} //FeatureShow

	public void FeatureVideoCheck()
	{
		FeatureChoose();
		RefreshUI();
	} //FeatureVideoCheck

	//Store
	public void StoreBuy(string productID, bool showMessage)
	{
		// The callback gets the product ID and whether it was paid. The shop message is shown for
		// a failed purchase too.
		eIAP.Buy(productID, (id, paid) =>
		{
			if (showMessage)
			{
				message = eTranslate.Translate(paid ? "purchaseDone" : "purchaseFailed");
				MenuAction("Shop");
			}
			if (paid) StoreGrant(id);
		});
	} //StoreBuy

	public void StoreRestore()
	{
		// Each restored product is granted as if bought.
		eIAP.Restore(StoreGrant);
	} //StoreRestore

	void StoreGrant(string productID)
	{
		switch (productID)
		{
			case piggyID:
				AddClam(piggyClams);
				MenuAction("PiggyBankOpen");
				break;
			case coinDoublerID:
				CoinDoublerUnlock();
				break;
			case holidayPackID:
				AddClam(holidayClams);
				break;
		}
	} //StoreGrant

	void CoinDoublerUnlock()
	{
		coinDoublerUnlocked = true;
		PlayerPrefs.SetInt("coinDoubler", 1);
		MenuAction("RewardCoinDoubler");
	} //CoinDoublerUnlock

	public void VideoShow(string placement)
	{
		eAds.VideoShow(placement, watched =>
		{
			if (!watched) return;
			if (placement == "videoCoins")
			{
				AddCoin(videoCoins);
				MenuAction("RewardCoins");
			}
			else if (placement == "videoDoubler") CoinDoublerUnlock();
		});
	} //VideoShow

	//Links
	public void Twitter()
	{
		Application.OpenURL("http://twitter.example/share?text=I+scored+" + score + "+diving");
	} //Twitter

	public void Facebook()
	{
		Application.OpenURL("http://facebook.example/share?quote=I+scored+" + score + "+diving");
	} //Facebook

	public void MoreGames()
	{
		Application.OpenURL("http://moregames.example");
	} //MoreGames

	//Cheats
	public void CheatOffer()
	{
		MenuAction("Offer");
	} //CheatOffer

	public void CheatClearAll()
	{
		// Also clears the toggles and theme statuses. Freebies are held in memory and stay.
		PlayerPrefs.DeleteAll();
		eGift.ClearAll();
		LoadSaved();
		eAds.Initialize(gameID);
		RefreshUI();
	} //CheatClearAll

	public void CheatFreebieIncr(int amount)
	{
		freebies += amount;
	} //CheatFreebieIncr
} //GameControl
