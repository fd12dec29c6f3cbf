// One test for each feature of the game, through the scene and the host's commands.
using System;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// Each test seeds PlayerPrefs before Start, so the scene finds the values already stored. The
/// 00000_amount key holds the crystal balance, as the checks against PersistValues.self.CryStal and
/// the Crystals label show.
/// </summary>
public class FeatureTests : SceneTest
{
    [Fact]
    public void StartShowsMainPanelWithTheBalanceAndPrewarmsThePool()
    {
        // The Crystals label must show the seeded 42 right after Start, with no purchase in
        // between.
        PlayerPrefs.SetInt("00000_amount", 42);
        Start();
        Assert.True(Shown("MainPanel") && !Shown("TreasurePanel") && !Shown("BackBook"));
        Assert.Equal("42", Text("Crystals"));
        Assert.True(Social.localUser.authenticated);
        // Start is also expected to unlock the first character, 10001, stamp today's day of the
        // year as daily_date, and store a fatigue time even when none was seeded.
        Assert.True(ObjectPool.self.IsReady);
        Assert.Equal(1, PlayerPrefs.GetInt("10001_unlocked"));
        Assert.Equal(DateTime.Now.DayOfYear, PlayerPrefs.GetInt("daily_date"));
        Assert.True(PlayerPrefs.HasKey("Last_Fatigue_Time"));
    }

    [Fact]
    public void MenuSlidesToEachPanelAndTheBackButtonFollowsTheStore()
    {
        Start();
        // Each main-menu button must cover the main panel, and Back must bring it back.
        // ChoosePanel is checked too, so Back from these panels does not land on the run setup.
        foreach (string button in new string[] { "Treasure", "Mission", "Score", "Setting" })
        {
            Host.Click(button);
            Assert.True(Shown(button + "Panel") && !Shown("MainPanel") && !Shown("StorePanel"));
            Host.Click("Back");
            Assert.True(Shown("MainPanel") && !Shown(button + "Panel") && !Shown("ChoosePanel"));
        }
        Host.Click("Store");
        // Inside the store, the back message switches to BackToStore for every sub-panel and
        // returns to BackToMain once the store is shown again. That is why the final Back leaves
        // the store for the main panel.
        foreach (string button in new string[] { "Characters", "Skills", "Upgrades", "BuyCoin" })
        {
            Host.Click(button);
            Assert.Equal("BackToStore", PanelManager.me.backMessage.functionName);
            Assert.False(Shown("StorePanel"));
            Host.Click("Back");
            Assert.True(Shown("StorePanel"));
            Assert.Equal("BackToMain", PanelManager.me.backMessage.functionName);
        }
        Host.Click("Back");
        Assert.True(Shown("MainPanel") && !Shown("StorePanel"));
    }

    [Fact]
    public void CharacterPanelBrowsesBuysAndPlaysTheShownCharacter()
    {
        PlayerPrefs.SetInt("00000_amount", 3500);
        Start();
        Host.Click("Store");
        Host.Click("Characters");
        // The carousel opens on the first character, so Left is hidden. The Run/Buy check only
        // asserts that the two are not both shown.
        Assert.False(Shown("CharacterPanel/Left"));
        Assert.False(Shown("CharacterPanel/Run") && Shown("CharacterPanel/Buy"));
        Host.Click("Right");
        Assert.Equal("Girl", Text("CharacterPanel/Name"));
        Assert.Equal("3000", Text("CharacterPanel/Price"));
        // 3500 - 3000 leaves 500, and the Girl, 10002, is stored as unlocked.
        Host.Click("CharacterPanel/Buy");
        Assert.Equal(500, PersistValues.self.CryStal);
        Assert.Equal(1, CharacterItem.GetUnlockedById("10002"));
        // The third character is the last one, so Right hides. With 500 crystals its purchase
        // fails with the money warning, and 10003 stays locked.
        Host.Click("Right");
        Assert.False(Shown("CharacterPanel/Right"));
        Host.Click("CharacterPanel/Buy");
        Assert.True(Shown("MoneyWarnWithoutBuyPanel"));
        Assert.Equal(0, CharacterItem.GetUnlockedById("10003"));
        Host.Click("Close");
        // Going back to the bought Girl and pressing Run starts a run with model 1 active instead
        // of the default model 0.
        Host.Click("Left");
        Host.Click("Run");
        Assert.Equal(PlayerState.normal, player.m_playerState);
        Assert.True(player.models[1].activeSelf && !player.models[0].activeSelf);
    }

    [Fact]
    public void RoleBuyAndCharacterIconsPickOnlyUnlockedCharacters()
    {
        PlayerPrefs.SetInt("00000_amount", 4000);
        Start();
        Host.Click("Store");
        // 4000 pays for the Girl at 3000, but the 1000 left is not enough for Pink. The bought
        // Girl's button hides, while Pink's stays with the warning on top.
        Host.Click("BuyGirl");
        Host.Click("BuyPink");
        Assert.Equal(1000, PersistValues.self.CryStal);
        Assert.True(Shown("MoneyWarnWithoutBuyPanel") && !Shown("BuyGirl") && Shown("BuyPink"));
        Host.Click("Close");
        Host.Click("Start");
        // On the choose screen the locked 10003 shows its grey sprite, and clicking it gives
        // false. Clicking the unlocked 10002 selects model 1.
        Assert.Equal("role10003grey", Host.Find("Icon10003").GetComponent<UISprite>().spriteName);
        Assert.False(Host.Click("Icon10003"));
        Assert.True(Host.Click("Icon10002"));
        Assert.True(player.models[1].activeSelf && !player.models[2].activeSelf);
    }

    [Fact]
    public void SkillsAreBoughtWithCrystalsUntilTheyRunShort()
    {
        PlayerPrefs.SetInt("00000_amount", 1000);
        Start();
        Host.Click("Store");
        Host.Click("Skills");
        // The three skill purchases spend exactly the 1000. The product of the three counts equals
        // 1 only if 20006, 20007 and 20008 each hold exactly one.
        Host.Click("ReviveItem/Buy");
        Host.Click("ColorCrystalItem/Buy");
        Host.Click("DoubleCrystalItem/Buy");
        Assert.Equal(0, PersistValues.self.CryStal);
        Assert.Equal("1", Text("DoubleCrystalItem/Owned"));
        Assert.Equal(1, ConsumerItem.GetAmountById("20006") * ConsumerItem.GetAmountById("20007") * ConsumerItem.GetAmountById("20008"));
        // With nothing left, a fourth purchase shows the warning and the revive count stays at 1.
        Host.Click("ReviveItem/Buy");
        Assert.True(Shown("MoneyWarnWithoutBuyPanel"));
        Assert.Equal(1, ConsumerItem.GetAmountById("20006"));
    }

    [Fact]
    public void UpgradesRaiseTheLevelLightTheMarksAndHideAtFive()
    {
        // 5500 crystals with Invincible, 20003, seeded at level 4. Magnet's first level plus
        // Invincible's fifth must spend all 5500, and Magnet's next price then reads " : 750".
        PlayerPrefs.SetInt("00000_amount", 5500);
        PlayerPrefs.SetInt("20003_level", 4);
        Start();
        Host.Click("Store");
        Host.Click("Upgrades");
        Host.Click("Magnet/Buy");
        Assert.Equal(1, UpgradeItem.GetLevelById("20002"));
        Assert.Equal(" : 750", Text("Magnet/Price"));
        Assert.True(Shown("Magnet/Level1") && !Shown("Magnet/Level2"));
        Host.Click("Invincible/Buy");
        Assert.Equal(5, UpgradeItem.GetLevelById("20003"));
        Assert.Equal(0, PersistValues.self.CryStal);
        // At level 5, Invincible hides both its buy button and its price. These purchases report
        // progress for 30301 and 30303 and play UI_buy.
        Assert.True(Shown("Invincible/Level5") && !Shown("Invincible/Buy") && !Shown("Invincible/Price"));
        Assert.Contains("30301", Social.achievementProgress.Keys);
        Assert.Contains("30303", Social.achievementProgress.Keys);
        Assert.Contains("sound: UI_buy", output.ToString());
    }

    [Fact]
    public void MoneyWarningClosesOrLeadsToTheBuyCoinPanel()
    {
        Start();
        Host.Click("Store");
        // With no seeded crystals, both purchases fail. Close dismisses the warning, and
        // GetCrystal on the second warning jumps to the coin shop, closing the warning and the
        // skill panel.
        Host.Click("BuyGirl");
        Host.Click("Close");
        Assert.False(Shown("MoneyWarnWithoutBuyPanel"));
        Host.Click("Skills");
        Host.Click("ReviveItem/Buy");
        Host.Click("GetCrystal");
        Assert.True(Shown("BuyCoinPanel") && !Shown("MoneyWarnWithoutBuyPanel") && !Shown("SkillPanel"));
    }

    [Fact]
    public void ChooseOffersOwnedItemsAndChargesThemAtPlay()
    {
        // Two revives and one double crystal are owned, but no color crystal, so clicking that
        // checkbox gives false.
        PlayerPrefs.SetInt("20006_amount", 2);
        PlayerPrefs.SetInt("20008_amount", 1);
        Start();
        Host.Click("Start");
        Assert.Equal("2", Text("ReviveOwned"));
        Assert.False(Host.Click("ColorCrystal"));
        // Help replaces the choose panel. Clicking the paper hides it, and ChooseBack closes the
        // choose panel.
        Host.Click("Help");
        Assert.True(Shown("HelpPanel") && !Shown("ChoosePanel"));
        Host.Click("HelpPaper");
        Assert.False(Shown("HelpPaper"));
        Host.Click("HideHelp");
        Host.Click("ChooseBack");
        Assert.False(Shown("ChoosePanel"));
        Host.Click("Start");
        Host.Click("Revive");
        Host.Click("DoubleCrystal");
        Assert.True(Host.Find("Revive").GetComponent<UICheckbox>().isChecked);
        // Play charges one of each ticked item: revives go from 2 to 1 and double crystals from 1
        // to 0. The run becomes revivable with multiplier 2.
        Host.Click("Play");
        Assert.Equal(PlayerState.normal, player.m_playerState);
        Assert.True(Shown("PlayPanel") && !Shown("ChoosePanel"));
        Assert.Equal(1, ConsumerItem.GetAmountById("20006"));
        Assert.Equal(0, ConsumerItem.GetAmountById("20008"));
        Assert.True(player.attribute.Revivable && player.attribute.Multiplier == 2);
    }

    [Fact]
    public void RunStreamsStreetsCollectsCrystalsAndChangesLane()
    {
        Start();
        Play();
        // Five seconds of running must collect crystals. The play-panel label is compared only
        // after a further 0.2 s wait.
        Host.Wait(5);
        Assert.True(player.attribute.CurCoin > 0);
        Assert.Contains("sound: eat_crystal", output.ToString());
        Host.Wait(0.2f);
        Assert.Equal("" + player.attribute.CurCoin, Text("PlayPanel/Crystals"));
        // Lanes are 2 apart: one left swipe reaches x = -2, and a second left swipe stays there,
        // so -2 is the leftmost lane.
        Host.Swipe("left");
        Assert.Equal(-2, player.transform.position.x, 3);
        Host.Swipe("left");
        Assert.Equal(-2, player.transform.position.x, 3);
        Host.Swipe("right");
        Host.Swipe("up");
        Assert.True(player.doingJump);
        // A large accelerationLastTime must carry the player through 30 s alive and past 600
        // distance. Meanwhile streets and traps are recycled, so at most 2 streets and 6 traps
        // stay live and the start road is gone.
        player.accelerationLastTime = 1000;
        Host.Wait(30);
        Assert.Equal(PlayerState.normal, player.m_playerState);
        Assert.True(player.attribute.CurDistance > 600);
        Assert.True(Object.FindObjectsOfType<StreetUtil>().Length <= 2);
        Assert.True(Object.FindObjectsOfType<HurtTrigger>().Length <= 6);
        Assert.False(player.startRoad.gameObject.activeSelf);
    }

    [Fact]
    public void PauseFreezesTimeAndResumeCountsDownThreeSeconds()
    {
        Start();
        Play();
        // Pausing sets timeScale to 0, shows the distance cast to int after "MEter : ", and logs
        // the interstitial ad call.
        Host.Click("Pause");
        Assert.True(Shown("PausePanel") && !Shown("PlayPanel"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("MEter : " + (int)player.attribute.CurDistance, Text("PausePanel/Distance"));
        Assert.Contains("ad sdk: interstitial ad at gamepause", output.ToString());
        float distance = player.attribute.CurDistance;
        // A swipe while paused is ignored. Resume does not move the player at once: x and distance
        // stay unchanged until the 3 s countdown ends and timeScale is 1 again.
        Host.Swipe("left");
        Host.Click("Resume");
        Assert.Equal(0, player.transform.position.x);
        Assert.Equal(distance, player.attribute.CurDistance);
        Host.Wait(3);
        Assert.Equal(1, Time.timeScale);
        Assert.True(player.attribute.CurDistance > distance);
        Host.Click("Pause");
        // Menu from pause returns to the main panel with the player idle.
        Host.Click("Menu");
        Assert.True(Shown("MainPanel") && !Shown("PausePanel"));
        Assert.Equal(PlayerState.idle, player.m_playerState);
    }

    [Fact]
    public void DeathStoresTheRunReportsItAndShowsTheFailPanel()
    {
        // With 10 crystals seeded and c crystals collected, death must store 10 + c as the balance
        // and c as the best coin count. It must also report MaxScore to high_score and the new
        // balance to rich_list.
        PlayerPrefs.SetInt("00000_amount", 10);
        Start();
        Play();
        Host.Wait(5);
        int coins = player.attribute.CurCoin;
        Ahead<FallTrigger>(2);
        Host.Wait(1);
        Assert.Equal(PlayerState.dead, player.m_playerState);
        Assert.True(Shown("FailPanel") && !Shown("PlayPanel"));
        // Death must leave no Item01Trigger in the scene.
        Assert.Empty(Object.FindObjectsOfType<Item01Trigger>());
        Assert.Equal("Crystal : " + coins, Text("FailPanel/Crystals"));
        Assert.Equal(10 + coins, PersistValues.self.CryStal);
        Assert.Equal(coins, PersistValues.self.MaxCoin);
        Assert.Equal(PersistValues.self.MaxScore, Social.bestScores["high_score"]);
        Assert.Equal(10 + coins, Social.bestScores["rich_list"]);
        // Restart goes back to the choose panel and zeroes the run's coins. After a second death,
        // TotalCoin must equal the sum of both runs.
        Host.Click("Restart");
        Assert.True(Shown("ChoosePanel") && !Shown("FailPanel"));
        Assert.Equal(0, player.attribute.CurCoin);
        Host.Click("Play");
        Ahead<FallTrigger>(2);
        Host.Wait(1);
        int second = player.attribute.CurCoin;
        Host.Click("Main");
        Assert.True(Shown("MainPanel") && !Shown("FailPanel"));
        Assert.Equal(coins + second, PersistValues.self.TotalCoin);
    }

    [Fact]
    public void ScorePanelShowsStoredBestsAndTotals()
    {
        // The score panel shows the seeded max_score and total_distance unchanged.
        PlayerPrefs.SetInt("max_score", 1234);
        PlayerPrefs.SetInt("total_distance", 5678);
        Start();
        Host.Click("Score");
        Assert.Equal("1234", Text("MaxScore"));
        Assert.Equal("5678", Text("TotalDistance"));
    }

    [Fact]
    public void TreasurePanelFillsSlotsInOrderThenTreasuresNo()
    {
        // Seeded out of order, the treasures still fill the slots by id: item01 gets treasures01,
        // item02 gets treasures03, and the empty third slot shows treasures_no.
        PlayerPrefs.SetInt("40003_unlocked", 1);
        PlayerPrefs.SetInt("40001_unlocked", 1);
        Start();
        Host.Click("Treasure");
        Assert.Equal("treasures01", Host.Find("item01/treasure").GetComponent<UISprite>().spriteName);
        Assert.Equal("treasures03", Host.Find("item02/treasure").GetComponent<UISprite>().spriteName);
        Assert.Equal("treasures_no", Host.Find("item03/treasure").GetComponent<UISprite>().spriteName);
    }

    [Fact]
    public void MissionPanelMarksCompletedMissions()
    {
        // Only 50002 is completed, so Mission2 alone shows its mark.
        PlayerPrefs.SetInt("50002_completed", 1);
        Start();
        Host.Click("Mission");
        Assert.True(Shown("Mission2/Completed") && !Shown("Mission1/Completed"));
    }

    [Fact]
    public void ChestCyclesAPreviewThenCreditsTheDrawnPrize()
    {
        Start();
        // Exactly one prize must be credited. A 100-crystal prize counts as 100 / 100 = 1, and a
        // revive or a double crystal counts as 1, so the sum must be 1 whichever prize is drawn.
        Host.Click("Chest");
        Assert.True(Shown("ChestPanel") && !Shown("MainPanel") && Shown("Prize"));
        Host.Click("Open");
        Host.Wait(2.5f);
        int credited = ConsumerItem.GetAmountById("00000") / 100 + ConsumerItem.GetAmountById("20006") + ConsumerItem.GetAmountById("20008");
        Assert.Equal(1, credited);
        Assert.Contains("sound: UI_box_open", output.ToString());
        // After the draw, Open is shown again.
        Assert.True(Shown("Open"));
        Host.Click("Close");
        Assert.True(Shown("MainPanel") && !Shown("ChestPanel"));
    }

    [Fact]
    public void SettingsOpenLinksAndTheSignInScreensOnlyWhenSignedIn()
    {
        PlayerPrefs.SetInt("00000_amount", 500);
        Start();
        Host.Click("Setting");
        // Each settings button must leave its own line in the output; the checks come after the
        // Store click.
        foreach (string button in new string[] { "HomeWeb", "Rate", "MoreGame", "Leaderboard", "Achievement" })
            Host.Click(button);
        Host.Click("Store");
        string printed = output.ToString();
        Assert.Contains("open url: http://home.studio.example", printed);
        Assert.Contains("ad sdk: link to gamescore", printed);
        Assert.Contains("ad sdk: link to moregame", printed);
        Assert.Contains("leaderboard:", printed);
        Assert.Contains("achievements:", printed);
        // Once signed out, Leaderboard and Achievement must print nothing, which the unchanged
        // output length shows.
        PanelManager.me.isAuthenticate = false;
        Host.Click("Leaderboard");
        Host.Click("Achievement");
        Assert.Equal(printed.Length, output.ToString().Length);
    }

    [Fact]
    public void ExitDialogsCancelOrDestroyTheAdsAndQuit()
    {
        Start();
        // Cancel closes the confirm panel without quitting. Confirming from the settings Quit
        // destroys the ads and then sets isQuitting.
        Host.Click("Exit");
        Host.Click("ConfirmExitPanel/Cancel");
        Assert.False(Shown("ConfirmExitPanel"));
        Assert.False(Application.isQuitting);
        Host.Click("Setting");
        Host.Click("Quit");
        Host.Click("GameExitPanel/Confirm");
        Assert.Contains("ad sdk: destroyed", output.ToString());
        Assert.True(Application.isQuitting);
    }

    [Fact]
    public void BackgroundCountersAndPropsRun()
    {
        // A fatigue time stored 13 minutes back must give Fatigue 2 at start.
        PlayerPrefs.SetString("Last_Fatigue_Time", DateTime.Now.AddMinutes(-13).ToString());
        Start();
        Assert.Equal(2, PlayerPrefs.GetFloat("Fatigue"));
        Host.Find("LampLight").SetActive(false);
        Quaternion windmill = Host.Find("Windmill").transform.rotation;
        // After 60 s the checks expect: one online minute counted, 30 fps reported, both sky
        // textures scrolled, the windmill turned, the switched-off lamp lit again, and the clicked
        // stone resting at StoneBase height.
        Host.Click("FallStone");
        Host.Wait(60);
        Assert.Equal(1, PlayerPrefs.GetInt("daily_online_minutes"));
        Assert.Equal("30 fps", FPSCounter.fps);
        Assert.True(Host.Find("Sphere003").renderer.material.mainTextureOffset.y > 0);
        Assert.True(Host.Find("Sphere004").renderer.material.mainTextureOffset.x > 0);
        Assert.NotEqual(windmill.w, Host.Find("Windmill").transform.rotation.w);
        Assert.True(Shown("LampLight"));
        Assert.Equal(Host.Find("StoneBase").transform.position.y, Host.Find("FallStone").transform.position.y, 3);
    }

    [Fact]
    public void ItemsWithOneIdShareOneStoredCount()
    {
        Start();
        // Every item class reading id 70001 shares one stored amount: 2 added directly + 3 from
        // the pack + 4 from the gift + 5 from the time reward = 14.
        ConsumerItem.AddAmountById("70001", 2);
        CurrencyItem pack = new CurrencyItem { id = "pack" };
        pack.AddContent(new RewardItem { id = "70001", amount = 3 });
        pack.Buy();
        GiftItem gift = new GiftItem { id = "gift" };
        gift.AddContent(new RewardItem { id = "70001", amount = 4 });
        gift.GiftOpen();
        TimeReward reward = new TimeReward { minutes = 10 };
        reward.AddReward(new RewardItem { id = "70001", amount = 5 });
        reward.TimeAchieved();
        Assert.Equal(14, new ClothesItem { id = "70001" }.Amount);
        Assert.Equal(14, new MoneyItem { id = "70001" }.Amount);
        Assert.Equal(14, new Money { id = "70001" }.Amount);
        // A pet and its egg share the unlock of 60001, and TotalCoin writes through to total_coin.
        new PetItem { id = "60001" }.Unlocked = 1;
        Assert.Equal(1, new PetEggItem { petId = "60001" }.Unlocked);
        PersistValues.self.TotalCoin += 7;
        Assert.Equal(7, PlayerPrefs.GetInt("total_coin"));
    }
}
