/*
 * Drives the menu screens, which are the child transforms of this object: Awake gathers them and
 * MenuShow activates one by name while hiding the current one. UI buttons and the escape, pause
 * and return keys all go through DoAction, which maps an action string to a screen change, a
 * GameControl call or a static helper call. History holds only Title and GameOver entries, so
 * MenuBack can only return to one of those. Timed steps measure real time, so they still run while
 * Pause holds the time scale at zero.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class Menu:MonoBehaviour
{
    /// <summary>
    /// Filled in Awake with every child transform in hierarchy order; MenuTransform searches it by
    /// name.
    /// </summary>
    [HideInInspector]
    public List<Transform> menus;

    public AudioClip soundPress;
    public AudioClip soundRelease;
    private GameControl gameControl;
    /// <summary>
    /// Name of the active screen, or empty after MenuHide.
    /// </summary>
    private string currentMenu = string.Empty;
    private string returnMenu = string.Empty;
    private bool ready = true;
    /// <summary>
    /// Real time at which the last press sound ends; PlayButtonRelease waits until then.
    /// </summary>
    private float soundTimer;
    private float hideTimer = 10f;
    /// <summary>
    /// Back stack of screen names; Awake and MenuShow push only Title and GameOver onto it.
    /// </summary>
    private ArrayList history = new ArrayList();
    /// <summary>
    /// Set when a replay is primed, so the next MenuShow starts recording and clears it.
    /// </summary>
    private bool replayWanted;

    /// <summary>
    /// These keys act as a back key: on Main they pause only while playing, on Pause they abort the
    /// run, with no screen shown they open Main, and elsewhere they step back through history.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyDown("escape") || Input.GetKeyDown(KeyCode.Pause) || Input.GetKeyDown(KeyCode.Return))
        {
            if (currentMenu == "Main")
            {
                if (gameControl.state == "playing")
                {
                    DoAction("Pause");
                }
            }
            else if (currentMenu == "Pause")
            {
                DoAction("Abort");
            }
            else if (currentMenu == string.Empty)
            {
                MenuShow("Main");
            }
            else
            {
                MenuBack();
            }
        }
    }

    void Awake()
    {
        foreach (Transform menu in transform)
        {
            menus.Add(menu);
            if (menu.name == "Title")
            {
                menu.gameObject.SetActive(true);
                // Title becomes the current screen and is pushed, so backing out of later screens
                // can return to it.
                currentMenu = "Title";
                history.Add(currentMenu);
            }
            else if (menu.name == "Game")
            {
                // Game stays active beside whichever menu is current but never becomes current
                // here.
                menu.gameObject.SetActive(true);
            }
            else
            {
                menu.gameObject.SetActive(false);
            }
        }

        // Looked up once; every later gameControl call relies on this reference.
        gameControl = (GameControl)FindObjectOfType(typeof(GameControl));
    }

    /// <summary>
    /// Plays the press sound now and schedules the release sound for when the press clip ends.
    /// </summary>
    public void PlayButtonPressRelease()
    {
        gameControl.SoundPlay(soundPress);
        Invoke("PlayButtonReleaseNow", soundPress.length);
    }

    public void PlayButtonPress()
    {
        gameControl.SoundPlay(soundPress);
        // Pressed at 12.0 with a 0.3 s clip, soundTimer becomes 12.3.
        soundTimer = Time.realtimeSinceStartup + soundPress.length;
    }

    public void PlayButtonRelease()
    {
        // With soundTimer 12.3 and release at 12.1 the release sound waits 0.2 s; released after
        // 12.3 it plays at once.
        float delay = soundTimer - Time.realtimeSinceStartup;
        if (delay > 0)
        {
            Invoke("PlayButtonReleaseNow", delay);
        }
        else
        {
            PlayButtonReleaseNow();
        }
    }

    void PlayButtonReleaseNow()
    {
        gameControl.SoundPlay(soundRelease);
    }

    /// <summary>
    /// Each action string shows a screen, calls GameControl or a static helper, or both; any string
    /// not listed falls to the default and restarts the game.
    /// </summary>
    public void DoAction(string action)
    {
        // Drops any ShowMain call queued through Invoke on this component before acting.
        CancelInvoke("ShowMain");
        switch (action)
        {
            case "Athlete":
                Application.OpenURL("http://athlete.example");
                break;
            case "Hero":
                Application.OpenURL("http://partner-app.example");
                break;
            case "CheatOffer":
                gameControl.CheatOffer();
                break;
            case "CheatBuy":
                gameControl.StoreBuy("com.elvonia.dive.holiday_pack", true);
                break;
            case "AdDebugToggle":
                gameControl.AdDebugToggle();
                break;
            case "Pause":
                // Freezes scaled time; PauseCancel and Abort set it back to 1 when leaving Pause.
                Time.timeScale = 0f;
                MenuShow("Pause");
                break;
            case "PauseCancel":
                Time.timeScale = 1f;
                MenuShow("Main");
                break;
            // Ends the run: Main is shown first, then any ExplodeDestroy in the scene is triggered
            // and GameControl ends the game.
            case "Abort":
                Time.timeScale = 1f;
                MenuShow("Main");
                ExplodeDestroy explode = FindObjectOfType<ExplodeDestroy>();
                if (explode)
                {
                    explode.Explode();
                }
                gameControl.GameOver();
                break;
            case "BuyPiggy":
                gameControl.StoreBuy("com.elvonia.dive.piggy", true);
                break;
            case "CoinDoublerBuy":
                if (!gameControl.coinDoublerUnlocked)
                {
                    gameControl.StoreBuy("com.elvonia.Dive.CoinDoubler", true);
                }
                break;
            case "FreeCoins":
                gameControl.VideoShow("videoCoins");
                break;
            case "CoinDoublerVideo":
                gameControl.VideoShow("videoDoubler");
                break;
            case "Twitter":
                gameControl.Twitter();
                break;
            case "Facebook":
                gameControl.Facebook();
                break;
            // Toggles: when already primed it stops recording; otherwise it primes and sets
            // replayWanted so recording starts on the next screen change. In both cases the UI
            // refreshes half a second later.
            case "Replay":
                if (eReplay.isPrimed)
                {
                    eReplay.StopRecording();
                    replayWanted = false;
                }
                else
                {
                    replayWanted = true;
                    gameControl.FeatureVideoCheck();
                    eReplay.Prime();
                }
                StartCoroutine("DelayedRefreshUICR");
                break;
            case "BatteryToggle":
                gameControl.BatteryToggle();
                break;
            case "TutorialYes":
                MenuShow("Tutorial");
                gameControl.GameStart();
                break;
            case "TutorialNo":
                TutorialManager.SkipTutorial();
                MenuShow("Main");
                gameControl.TutorialDone();
                break;
            case "TutorialDone":
                TutorialManager.CompleteTutorial();
                MenuShow("Main");
                gameControl.TutorialDone();
                break;
            case "Share":
                break;
            case "Restore":
                gameControl.StoreRestore();
                break;
            case "Feature":
                gameControl.FeatureShow();
                break;
            case "Leaderboard":
                eSocial.ShowUI();
                break;
            case "Achievements":
                eSocial.ShowAchievementsUI();
                break;
            case "Quests":
                eQuests.ViewQuests();
                break;
            // Only acts from the title or demo state, so presses during play do nothing.
            case "Start":
                if (gameControl.state == "title" || gameControl.state == "demo")
                {
                    MenuShow("Instructs");
                    gameControl.GameStart();
                }
                break;
            case "HowToDone":
                gameControl.GameStart();
                break;
            case "QuickStart":
            case "Restart":
                StartCoroutine("RestartCR");
                break;
            // With no screen shown, Back opens Main instead of using history.
            case "Back":
                if (currentMenu == string.Empty)
                {
                    MenuShow("Main");
                }
                else
                {
                    MenuBack();
                }
                break;
            case "Reward":
                gameControl.Reward();
                break;
            case "CheatReward":
                eBonusTimer.Ready();
                break;
            case "CheatFreebie":
                gameControl.CheatFreebieIncr(1);
                break;
            case "CheatClear":
                gameControl.CheatClearAll();
                break;
            case "CheatCoins":
                gameControl.AddCoin(100);
                break;
            case "CheatClams":
                gameControl.AddClam(100);
                break;
            case "CheatToggle":
                gameControl.CheatToggle();
                break;
            case "SoundToggle":
                gameControl.SoundToggle();
                break;
            case "TutorialToggle":
                gameControl.TutorialToggle();
                break;
            case "Settings":
                MenuShow("Settings");
                break;
            case "MoreGames":
                // Holding C, or the device lying face down, opens the Cheat screen instead of the
                // more-games call.
                if (Input.GetKey(KeyCode.C))
                {
                    MenuShow("Cheat");
                }
                else if (Input.deviceOrientation == DeviceOrientation.FaceDown)
                {
                    MenuShow("Cheat");
                }
                else
                {
                    gameControl.MoreGames();
                }
                break;
            case "English":
            case "Italian":
            case "German":
            case "French":
            case "Spanish":
            case "Portuguese":
            case "Russian":
            case "Japanese":
            case "ChineseSimplified":
            case "ChineseTraditional":
            case "Korean":
            case "Hindi":
            case "Arabic":
            case "Turkish":
                // The action name itself is passed as the language, then Settings is shown again.
                eTranslate.ChangeLanguage(action);
                MenuShow("Settings");
                break;
            case "Language":
            case "TutorialQuestion":
            case "Tutorial":
            case "Main":
            case "Credits":
            case "UnlockCoins":
            case "RewardCoins":
            case "RewardTheme":
            case "Unlock":
            case "Crash":
            case "Inventory":
            case "RewardClams":
            case "Gift":
            case "RateUs":
            case "RewardCoinDoubler":
                // These action names match screen names and just show that screen.
                MenuShow(action);
                break;
            case "CoinDoubler":
                MenuShow(action);
                break;
            case "Shop":
                // The press does nothing until the store helper reports ready.
                if (eIAP.ready)
                {
                    MenuShow(action);
                }
                break;
            case "GameOver":
                // FeatureChoose runs before GameOver is shown, as MenuBack also does when
                // returning to GameOver.
                gameControl.FeatureChoose();
                MenuShow(action);
                break;
            case "FriendInvite":
                MenuShow("FriendCoins");
                break;
            case "FriendCoins":
                gameControl.UpdateCharacterRewardIcon();
                MenuShow(action);
                break;
            case "GoPromo":
                ePromo.Download();
                break;
            case "Rating":
                eRating.Show();
                MenuShow("GameOver");
                break;
            case "InventoryUpsell":
                gameControl.ShowUpsell();
                break;
            case "BuyUpsell":
                gameControl.BuyUpsell();
                break;
            case "OpenChest":
                gameControl.OpenChest();
                break;
            case "GoFishing":
                gameControl.GoFishing();
                break;
            case "PiggyBankOpen":
                MenuShow(action);
                break;
            case "Offer":
                MenuShow(action);
                break;
            default:
                // Unlisted actions restart through the same fade and reload as Restart.
                StartCoroutine("RestartCR");
                break;
        }
    }

    /// <summary>
    /// Waits 0.5 s of real time, so it also finishes while paused, then refreshes the UI.
    /// </summary>
    IEnumerator DelayedRefreshUICR()
    {
        float done = Time.realtimeSinceStartup + 0.5f;
        while (Time.realtimeSinceStartup < done)
        {
            yield return null;
        }
        gameControl.RefreshUI();
    }

    /// <summary>
    /// Hides the banner, shows FadeOut, waits 0.75 s of real time, reloads the game, waits 0.2 s,
    /// then shows Title.
    /// </summary>
    IEnumerator RestartCR()
    {
        eAds.BannerShow(false);
        MenuShow("FadeOut");
        float done = Time.realtimeSinceStartup + 0.75f;
        while (Time.realtimeSinceStartup < done)
        {
            yield return null;
        }
        gameControl.GameReload();
        done = Time.realtimeSinceStartup + 0.2f;
        while (Time.realtimeSinceStartup < done)
        {
            yield return null;
        }
        MenuShow("Title");
    }

    void MenuBackORig()
    {
        MenuTransform(currentMenu).gameObject.SetActive(false);
        if (history.Count > 0)
        {
            currentMenu = string.Empty + history[history.Count - 1];
            history.RemoveAt(history.Count - 1);
        }
        else
        {
            currentMenu = "GameOver";
        }
        MenuTransform(currentMenu).gameObject.SetActive(true);
    }

    /// <summary>
    /// Pops the last history entry as the target, or GameOver when history is empty; from GameOver
    /// or Title it quits after that pop. Example: on Shop with history [Title, GameOver], GameOver
    /// is popped and shown, and MenuShow pushes it again, leaving [Title, GameOver].
    /// </summary>
    void MenuBack()
    {
        string newMenu = "GameOver";
        if (history.Count > 0)
        {
            newMenu = string.Empty + history[history.Count - 1];
            history.RemoveAt(history.Count - 1);
        }
        Debug.Log("currentMenu: " + currentMenu + ", newMenu: " + newMenu);
        if (currentMenu == "GameOver" || currentMenu == "Title")
        {
            gameControl.QuitGame();
            return;
        }
        if (newMenu == "GameOver")
        {
            gameControl.FeatureChoose();
        }
        if (newMenu != currentMenu)
        {
            MenuShow(newMenu);
        }
    }

    /// <summary>
    /// Hides the current screen, leaves none current and empties history; the escape key and Back
    /// then open Main.
    /// </summary>
    void MenuHide()
    {
        if (currentMenu != string.Empty)
        {
            MenuTransform(currentMenu).gameObject.SetActive(false);
        }
        currentMenu = string.Empty;
        history.Clear();
    }

    /// <summary>
    /// When no screen is current, the lookup for the empty name falls back to Title, so Title is
    /// the one hidden. Because only Title and GameOver are pushed, intermediate screens are never
    /// targets for MenuBack.
    /// </summary>
    void MenuShow(string newMenu)
    {
        eAnalytics.ScreenVisit(newMenu);
        if (replayWanted)
        {
            eReplay.StartRecording();
            replayWanted = false;
        }
        MenuTransform(currentMenu).gameObject.SetActive(false);
        currentMenu = newMenu;
        if (currentMenu == "Title" || currentMenu == "GameOver")
        {
            history.Add(currentMenu);
        }
        MenuTransform(currentMenu).gameObject.SetActive(true);
    }

    /// <summary>
    /// Linear search by name; an unknown name logs a warning and returns Title instead, or null
    /// when Title is also absent.
    /// </summary>
    Transform MenuTransform(string thisMenu)
    {
        Transform theMenu = null;
        foreach (Transform menu in menus)
        {
            if (menu.name == thisMenu)
            {
                theMenu = menu;
                break;
            }
        }
        if (theMenu == null)
        {
            Debug.LogWarning("No menu for: " + thisMenu);
            thisMenu = "Title";
            foreach (Transform menu in menus)
            {
                if (menu.name == thisMenu)
                {
                    theMenu = menu;
                    break;
                }
            }
        }
        return theMenu;
    }

    /// <summary>
    /// Replaces history with an empty list but leaves the current screen shown, unlike MenuHide.
    /// </summary>
    void ClearMenuHistory()
    {
        history = new ArrayList();
    }
}
