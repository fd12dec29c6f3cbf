/*
 * Central screen switcher reached through the static me, which Awake sets. Other scripts call its
 * public methods, and UI buttons send it the rest by name. It turns panel GameObjects on and off,
 * tells the sliding container to run MoveLeft or MoveRight, and points the shared back button at
 * either the main screen or the store. Awake also starts Social sign-in. The result is stored in
 * isAuthenticate, which gates leaderboards, achievements and score reports, and a successful
 * sign-in raises the static gameCenterAuthenticate event.
 */
using UnityEngine;

public class PanelManager : MonoBehaviour
{
    public static PanelManager me;

    public GameObject panel;
    public GameObject mainPanel;
    public GameObject treasurePanel;
    public GameObject scorePanel;
    public GameObject storePanel;
    public GameObject settingPanel;
    public GameObject playPanel;
    public GameObject failPanel;
    public GameObject pausePanel;
    public GameObject characterPanel;
    public GameObject skillPanel;
    public GameObject upgradesPanel;
    public GameObject buyCoinPanel;
    public GameObject missionPanel;
    public GameObject moneyWarnPanel;
    public GameObject moneyWarnWithoutBuyPanel;
    public GameObject choosePanel;
    public GameObject chestPanel;
    public GameObject helpPanel;
    public GameObject confirmExitPanel;
    public GameObject gameExitPanel;
    /// <summary>
    /// Back button shared by the store subpages. Its functionName is switched between toMainName
    /// and toStoreName, so one button always returns to the right place.
    /// </summary>
    public UIButtonMessage backMessage;
    public string toMainName;
    public string toStoreName;

    public delegate void GameCenterHandler();
    /// <summary>
    /// Raised from Authenticate, and only when sign-in succeeds.
    /// </summary>
    public static event GameCenterHandler gameCenterAuthenticate;

    [HideInInspector]
    public bool isAuthenticate = false;

    void Awake()
    {
        me = this;
        // Until the Authenticate callback reports success, isAuthenticate stays false and each
        // Social call below returns early.
        Social.localUser.Authenticate(Authenticate);
        mainPanel.SetActiveRecursively(true);
    }

    public void Rate()
    {
        Adunion4Unity.Instance.linkTo("gamescore");
    }

    void MoreGame()
    {
        Adunion4Unity.Instance.linkTo("moregame");
    }

    public void ShowGameExit()
    {
        gameExitPanel.SetActiveRecursively(true);
    }

    void Authenticate(bool result)
    {
        isAuthenticate = result;
        if(isAuthenticate)
        {
            // The null check skips raising the event when nothing has subscribed.
            if(gameCenterAuthenticate != null)
                gameCenterAuthenticate();
        }
    }

    void ShowLeaderboard()
    {
        if(!isAuthenticate)   return;
        Social.ShowLeaderboardUI();
    }

    void ShowAchievement()
    {
        if(!isAuthenticate)   return;
        Social.ShowAchievementsUI();
    }

    /// <summary>
    /// These report hooks reach the sign-in service only when signed in.
    /// </summary>
    public void ReportHighScore(int score)
    {
        if(!isAuthenticate)   return;
        Social.ReportScore(score, "high_score", null);
    }

    public void ReportRichList(int money)
    {
        if(!isAuthenticate)   return;
        Social.ReportScore(money, "rich_list", null);
    }

    public void AchievementUnlock(string achievementId)
    {
        if(!isAuthenticate)   return;
        // Reports pass null callbacks, so their results are not checked; 100 marks the achievement
        // as fully complete.
        Social.ReportProgress(achievementId, 100, null);
    }

    /// <summary>
    /// Uses up one of each item the player ticked on the option screen, reading the flags
    /// ChoosePanel set. The ids match the ones counted there.
    /// </summary>
    void ClickPlay()
    {
        smoothfollow.self.StartRun();
        choosePanel.SetActiveRecursively(false);
        playPanel.SetActiveRecursively(true);
        if (Player.self.attribute.Revivable)
            ConsumerItem.AddAmountById("20006", -1);
        if (Player.self.attribute.ColorCrystal)
            ConsumerItem.AddAmountById("20007", -1);
        if (Player.self.attribute.Multiplier == 2)
            ConsumerItem.AddAmountById("20008", -1);
    }

    /// <summary>
    /// Slides back with MoveRight, which hides the right-hand panels, and opens the option screen.
    /// </summary>
    void ClickStart()
    {
        storePanel.SetActiveRecursively(false);
        panel.SendMessage("MoveRight");
        choosePanel.SetActiveRecursively(true);
    }

    void ChooseBack()
    {
        choosePanel.SetActiveRecursively(false);
        mainPanel.SetActiveRecursively(true);
    }

    /// <summary>
    /// Each Click* menu action activates its target panel before calling MoveLeft, so the panel is
    /// already visible while the container slides.
    /// </summary>
    void ClickTreasure()
    {
        treasurePanel.SetActiveRecursively(true);
        panel.SendMessage("MoveLeft");
    }

    void ClickMission()
    {
        missionPanel.SetActiveRecursively(true);
        panel.SendMessage("MoveLeft");
    }

    void ClickScore()
    {
        scorePanel.SetActiveRecursively(true);
        panel.SendMessage("MoveLeft");
    }

    void ClickStore()
    {
        storePanel.SetActiveRecursively(true);
        panel.SendMessage("MoveLeft");
    }

    void ClickSetting()
    {
        settingPanel.SetActiveRecursively(true);
        panel.SendMessage("MoveLeft");
    }

    void ClickBack()
    {
        mainPanel.SetActiveRecursively(true);
        panel.SendMessage("MoveRight");
    }

    /// <summary>
    /// Does the same as ClickBack: it reactivates the main panel and slides back.
    /// </summary>
    void BackToMain()
    {
        mainPanel.SetActiveRecursively(true);
        panel.SendMessage("MoveRight");
    }

    /// <summary>
    /// Returns from any store subpage: points the back button at toMainName again, hides every
    /// subpage and shows the store.
    /// </summary>
    public void BackToStore()
    {
        backMessage.functionName = toMainName;
        characterPanel.SetActiveRecursively(false);
        skillPanel.SetActiveRecursively(false);
        upgradesPanel.SetActiveRecursively(false);
        buyCoinPanel.SetActiveRecursively(false);
        storePanel.SetActiveRecursively(true);
    }

    /// <summary>
    /// Opening a subpage points the back button at toStoreName, so pressing back returns to the
    /// store rather than to the main screen.
    /// </summary>
    void ShowCharacterPanel()
    {
        backMessage.functionName = toStoreName;
        storePanel.SetActiveRecursively(false);
        characterPanel.SetActiveRecursively(true);
    }

    void ShowSkillsPanel()
    {
        backMessage.functionName = toStoreName;
        storePanel.SetActiveRecursively(false);
        skillPanel.SetActiveRecursively(true);
    }

    void ShowUpgradesPanel()
    {
        backMessage.functionName = toStoreName;
        storePanel.SetActiveRecursively(false);
        upgradesPanel.SetActiveRecursively(true);
    }

    /// <summary>
    /// Hides every store page before showing the coin panel, so the panel can be opened from the
    /// store, from a subpage or from the money warning.
    /// </summary>
    public void ShowBuyCoinPanel()
    {
        backMessage.functionName = toStoreName;
        storePanel.SetActiveRecursively(false);
        characterPanel.SetActiveRecursively(false);
        skillPanel.SetActiveRecursively(false);
        upgradesPanel.SetActiveRecursively(false);
        buyCoinPanel.SetActiveRecursively(true);
    }

    public void ShowMoneyWarnPanel()
    {
        moneyWarnPanel.SetActiveRecursively(true);
    }
    public void ShowMoneyWarnPanelWithoutBuy()
    {
        moneyWarnWithoutBuyPanel.SetActiveRecursively(true);
    }

    public void ShowFail()
    {
        playPanel.SetActiveRecursively(false);
        failPanel.SetActiveRecursively(true);
    }

    void ShowHelp()
    {
        choosePanel.SetActiveRecursively(false);
        helpPanel.SetActiveRecursively(true);
    }

    void HideHelp()
    {
        choosePanel.SetActiveRecursively(true);
        helpPanel.SetActiveRecursively(false);
    }

    public void ShowPause()
    {
        // Pausing is only allowed in the normal state, so the request is ignored while initing,
        // idle, dead or already paused.
        if (Player.self.m_playerState != PlayerState.normal)
            return;
        playPanel.SetActiveRecursively(false);
        pausePanel.SetActiveRecursively(true);
        Adunion4Unity.Instance.showInterstitialAd("gamepause");
    }

    /// <summary>
    /// Leaves Time.timeScale as it is; the Resume message to the play panel carries on from here.
    /// </summary>
    void ResumeGame()
    {
        pausePanel.SetActiveRecursively(false);
        playPanel.SetActiveRecursively(true);
        playPanel.SendMessage("Resume");
    }

    void ShowChestPanel()
    {
        chestPanel.SetActiveRecursively(true);
        mainPanel.SetActiveRecursively(false);
    }

    void CloseChestPanel()
    {
        chestPanel.SetActiveRecursively(false);
        mainPanel.SetActiveRecursively(true);
    }

    public void ShowConfirmExit()
    {
        confirmExitPanel.SetActiveRecursively(true);
    }
}
