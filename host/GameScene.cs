// The game's scene, built in code where Unity would load it from a scene file: every object the
// scripts expect, their fields set as the scripts read them, then loaded so Awake, OnEnable and
// Start run as at a scene load.
using System.Collections.Generic;
using UnityEngine;

public static class GameScene
{
    /// <summary>
    /// The three character ids are indexed alike by Player.models, the chooser icons, the character
    /// panel's pages and the CharacterItem list built below. The ids also build sprite names:
    /// "10002" gives the icon sprite "role10002" and the model sprite "model10002".
    /// </summary>
    public static readonly string[] characterIds = { "10001", "10002", "10003" };
    /// <summary>
    /// Every top-level object, in creation order. Host.Find and Host.Collect start their searches
    /// from these, and Build hands them to Engine.Load. Objects made by Street and Trap are never
    /// added.
    /// </summary>
    public static List<GameObject> roots;

    public static void Build()
    {
        // The list is replaced, so every Root call below lands in this one; objects from an
        // earlier Build would no longer be in it.
        roots = new List<GameObject>();

        GameObject managers = Root("Managers");
        managers.AddComponent<PersistValues>();
        managers.AddComponent<DailyOnLine>();
        managers.AddComponent<PlayerData>();
        managers.AddComponent<FPSCounter>();
        managers.AddComponent<RoadManager>();
        GameObject map = Root("MapManager");
        // The map's start point is a child of the map root, 20 m along z.
        map.AddComponent<MapManager>().startPoint = Make("StartPoint", map, 0, 0, 20).transform;
        // The pool gets three inactive, tagged prefabs: street1 for level 1, street2 for level 2
        // (the one with the gap and the broken edge), and the trap11 trap.
        Root("ObjectPool").AddComponent<ObjectPool>().prefabs = new GameObject[] { Street("level1_street", "street1", 1), Street("level2_bridge", "street2", 2), Trap() };

        GameObject music = Root("Music");
        // Each sound gets its own child with an AudioSource, and the child carries the sound's
        // name.
        foreach (string sound in new string[] { "UI_box_open", "UI_buy", "eat_crystal", "trigger skill" })
            Make(sound, music).AddComponent<AudioSource>();

        // The start road is a root of its own; Player.Restart reactivates it for each new run.
        GameObject startRoad = Root("StartRoad");
        Make("ground", startRoad);
        GameObject playerObj = Root("Player");
        // The player's 1 x 2 x 1 box is the body that meets crystals, skills, traps and road end
        // triggers.
        Box(playerObj, 1, 2, 1);
        playerObj.AddComponent<Rigidbody>();
        Player player = playerObj.AddComponent<Player>();
        player.startRoad = startRoad.transform;
        // Model order follows characterIds: Runner is 10001, Girl 10002, Pink 10003. Only Runner
        // stays active; the next two lines switch the others off.
        player.models = new GameObject[] { Make("Runner", playerObj), Make("Girl", playerObj), Make("Pink", playerObj) };
        player.models[1].SetActive(false);
        player.models[2].SetActive(false);
        // Index 0 is the torn set and 1 the whole set, as Player.ChangeClothes selects them. Both
        // start active.
        player.clothes = new GameObject[] { Make("ClothesTorn", playerObj), Make("ClothesWhole", playerObj) };
        Root("Camera").AddComponent<smoothfollow>().target = playerObj.transform;

        GameObject scenery = Root("Scenery");
        foreach (string sky in new string[] { "Sphere003", "Sphere004" })
        {
            // Each sky sphere gets a Renderer alongside its uvRoate.
            GameObject sphere = Make(sky, scenery);
            sphere.AddComponent<Renderer>();
            sphere.AddComponent<uvRoate>();
        }
        Make("Windmill", scenery).AddComponent<Rotate1>();
        GameObject lamp = Make("Lamp", scenery);
        lamp.AddComponent<NewBehaviourScript>().chr = Make("LampLight", lamp);
        // The falling stone sits 6 m above a base placed at x 4, z 60. Clicking it sends Active,
        // with no target object given.
        GameObject stone = Button("FallStone", Make("StoneBase", scenery, 4, 0, 60), null, "Active");
        stone.transform.localPosition = new Vector3(0, 6, 0);
        stone.AddComponent<FallStoneControl>();

        // Engine.Load comes last, so no script's Awake runs before every field above has been
        // assigned.
        BuildUI();
        Engine.Load(roots.ToArray());
    }

    static void BuildUI()
    {
        // All UI lives under this root. Buttons that target ui deliver their message to the
        // components on it, PanelManager among them.
        GameObject ui = Root("UI");
        PanelManager manager = ui.AddComponent<PanelManager>();
        GameObject panel = manager.panel = Make("Panel", ui);
        PanelInOut inOut = panel.AddComponent<PanelInOut>();
        // The left anchor is 10 units to the left of the UI root and the right anchor is at its
        // origin. PanelInOut holds both.
        inOut.left = Make("LeftAnchor", ui, -10, 0, 0).transform;
        inOut.right = Make("RightAnchor", ui).transform;
        // Both panel halves are children of the one Panel, so deactivating or moving Panel affects
        // both together.
        GameObject left = inOut.leftPanels = Make("LeftPanels", panel);
        GameObject right = inOut.rightPanels = Make("RightPanels", panel);
        inOut.backBookPanel = Make("BackBook", panel);
        // The back button sits inside BackBook and sends ClickBack to the UI root. The manager
        // keeps its UIButtonMessage, not the object.
        manager.backMessage = Button("Back", inOut.backBookPanel, ui, "ClickBack").GetComponent<UIButtonMessage>();
        manager.toMainName = "BackToMain";
        manager.toStoreName = "BackToStore";

        List<CharacterItem> characters = new List<CharacterItem>();
        string[] characterNames = { "Runner", "Girl", "Pink" };
        // Prices of 0, 3000 and 5000 pair with Runner, Girl and Pink by index. The same three
        // instances are later shared by RoleBuy and CharacterPanel.
        int[] characterPrices = { 0, 3000, 5000 };
        for (int i = 0; i < 3; ++i)
            characters.Add(new CharacterItem { id = characterIds[i], name = characterNames[i], price = characterPrices[i] });

        GameObject main = manager.mainPanel = Make("MainPanel", left);
        main.AddComponent<CrystalUpdate>().crystalLabel = Label("Crystals", main);
        // Every main menu button sends its function to the UI root.
        Buttons(main, ui, "Start:ClickStart", "Treasure:ClickTreasure", "Mission:ClickMission", "Score:ClickScore",
            "Store:ClickStore", "Setting:ClickSetting", "Chest:ShowChestPanel", "Exit:ShowConfirmExit");

        // Hidden panels start inactive, so Host.Find, Host.Show and clicks ignore them until a
        // script activates them.
        GameObject choose = manager.choosePanel = Hidden("ChoosePanel", left);
        ChoosePanel chooser = choose.AddComponent<ChoosePanel>();
        chooser.reviveLabel = Label("ReviveOwned", choose);
        chooser.colorCrystalLabel = Label("ColorCrystalOwned", choose);
        chooser.doubleCrystalLabel = Label("DoubleCrystalOwned", choose);
        // Each checkbox reports to the choose panel it sits in. Its collider is kept by
        // ChoosePanel, and a disabled one shows as "(locked)" in Host.Show.
        chooser.reviveCollider = Checkbox("Revive", choose, "OnSelectRevive");
        chooser.colorCrystalCollider = Checkbox("ColorCrystal", choose, "OnSelectColorCrystal");
        chooser.doubleCrystalCollider = Checkbox("DoubleCrystal", choose, "OnSelectDoubleCrystal");
        // One shared Chosen marker is handed to all three icons.
        Transform chosen = Make("Chosen", choose).transform;
        for (int i = 0; i < 3; ++i)
        {
            // The icons are named Icon10001 to Icon10003, and each gets a 1 x 1 x 1 box.
            GameObject iconObj = Make("Icon" + characterIds[i], choose);
            iconObj.AddComponent<UISprite>();
            Box(iconObj, 1, 1, 1);
            CharacterIcon icon = iconObj.AddComponent<CharacterIcon>();
            icon.index = i;
            icon.id = characterIds[i];
            icon.spriteName = "role" + characterIds[i];
            icon.chooseIcon = chosen;
        }
        Buttons(choose, ui, "Play:ClickPlay", "Help:ShowHelp", "ChooseBack:ChooseBack");

        GameObject help = manager.helpPanel = Hidden("HelpPanel", left);
        Box(Make("HelpPaper", help), 4, 4, 1).gameObject.AddComponent<HelpPaper>();
        Buttons(help, ui, "HideHelp:HideHelp");

        GameObject treasure = manager.treasurePanel = Make("TreasurePanel", right);
        TreasureGrid grid = treasure.AddComponent<TreasureGrid>();
        grid.treasureImages = new List<UISprite>();
        // Item names are zero-padded, item01 to item30, and each carries a treasures_no sprite.
        // The grid's image list gets one null entry per slot, 30 in all.
        for (int i = 1; i <= 30; ++i)
        {
            Sprite("treasure", Make("item" + i.ToString("D2"), treasure), "treasures_no");
            grid.treasureImages.Add(null);
        }
        // UpdateData is sent here, before Engine.Load, to whatever components on the treasure
        // panel take that message.
        treasure.SendMessage("UpdateData");

        GameObject missions = manager.missionPanel = Make("MissionPanel", right);
        string[] missionNames = { "Run 1000 m", "Collect 100 crystals", "Find 5 treasures" };
        int[] missionTargets = { 1000, 100, 5 };
        // Mission ids run 50001 to 50003. Each mission gets progress equal to its target, a score
        // of 100 and one reward of 100 under id 00000.
        for (int i = 0; i < 3; ++i)
        {
            GameObject row = Make("Mission" + (i + 1), missions);
            Label("Name", row, missionNames[i]);
            MissionItemData data = row.AddComponent<MissionItemData>();
            data.mission = new MissionItem { id = "5000" + (i + 1), name = missionNames[i], number = missionTargets[i], progress = missionTargets[i], order = i, score = 100 };
            data.mission.AddReward(new RewardItem { id = "00000", amount = 100 });
            data.completeSprite = Sprite("Completed", row, "mission_completed");
        }

        GameObject score = manager.scorePanel = Make("ScorePanel", right);
        ScorePanel scores = score.AddComponent<ScorePanel>();
        scores.maxScoreLabel = Label("MaxScore", score);
        scores.maxCoinLabel = Label("MaxCrystal", score);
        scores.maxDistanceLabel = Label("MaxDistance", score);
        scores.totalCoinLabel = Label("TotalCrystal", score);
        scores.totalDistanceLabel = Label("TotalDistance", score);
        scores.totalPlayTime = Label("TotalPlayTime", score);

        GameObject store = manager.storePanel = Make("StorePanel", right);
        // The store's buy-coin button and its other buttons send to the UI root. The two role buy
        // buttons instead send BuyGirl and BuyPink to the store object, where RoleBuy sits.
        store.AddComponent<StorePanel>().buyObj = Button("BuyCoin", store, ui, "ShowBuyCoinPanel");
        Buttons(store, ui, "Characters:ShowCharacterPanel", "Skills:ShowSkillsPanel", "Upgrades:ShowUpgradesPanel", "Start:ClickStart");
        RoleBuy roleBuy = store.AddComponent<RoleBuy>();
        // RoleBuy sees only entries 1 and 2, Girl and Pink, not Runner at price 0. The l1, b1 and
        // c1 fields take Girl; l2, b2 and c2 take Pink.
        roleBuy.characterDatas = new List<CharacterItem> { characters[1], characters[2] };
        roleBuy.l1 = Label("GirlPrice", store);
        roleBuy.l2 = Label("PinkPrice", store);
        roleBuy.b1 = Button("BuyGirl", store, store, "BuyGirl");
        roleBuy.b2 = Button("BuyPink", store, store, "BuyPink");
        roleBuy.c1 = Make("GirlCost", store);
        roleBuy.c2 = Make("PinkCost", store);

        GameObject characterObj = manager.characterPanel = Make("CharacterPanel", right);
        CharacterPanel characterPanel = characterObj.AddComponent<CharacterPanel>();
        characterPanel.characters = new List<GameObject>();
        characterPanel.dd = new GameObject[3];
        // One model sprite and one About label are made per character, in characterIds order. So
        // index i in characters, dd and characterDatas names the same character.
        for (int i = 0; i < 3; ++i)
        {
            characterPanel.characters.Add(Sprite("Model", characterObj, "model" + characterIds[i]).gameObject);
            characterPanel.dd[i] = Label("About", characterObj, characterNames[i] + " runs the streets").gameObject;
        }
        characterPanel.characterDatas = characters;
        characterPanel.icon = Make("CrystalIcon", characterObj);
        characterPanel.preObj = Button("Left", characterObj, characterObj, "Left");
        characterPanel.nextObj = Button("Right", characterObj, characterObj, "Right");
        characterPanel.runObj = Button("Run", characterObj, characterObj, "ClickPlay");
        characterPanel.buyObj = Button("Buy", characterObj, characterObj, "OnBuy");
        characterPanel.priceLabel = Label("Price", characterObj);
        characterPanel.nameLabel = Label("Name", characterObj);
        // The panel field points back to the UI root.
        characterPanel.panel = ui;

        GameObject skills = manager.skillPanel = Make("SkillPanel", right);
        // Skill item ids run 20006 to 20008, priced 300, 200 and 500. The chest prizes below reuse
        // 20006 and 20008.
        Consumer(skills, "ReviveItem", "20006", "Revive", 300);
        Consumer(skills, "ColorCrystalItem", "20007", "Colour crystal", 200);
        Consumer(skills, "DoubleCrystalItem", "20008", "Double crystal", 500);

        GameObject upgrades = manager.upgradesPanel = Make("UpgradesPanel", right);
        string[] upgradeNames = { "Vital", "Magnet", "Invincible", "Lucky" };
        // Upgrade ids run 20001 to 20004 in the order Vital, Magnet, Invincible, Lucky. Player
        // reads the levels of 20002 and 20003 for its magnet and invincible times. Each row shows
        // five level marks.
        for (int i = 0; i < 4; ++i)
        {
            GameObject row = Make(upgradeNames[i], upgrades);
            UpgradeItemData data = row.AddComponent<UpgradeItemData>();
            data.item = new UpgradeItem { id = "2000" + (i + 1), name = upgradeNames[i] };
            data.jindu = new GameObject[5];
            for (int k = 0; k < 5; ++k)
                data.jindu[k] = Sprite("Level" + (k + 1), row, "mark").gameObject;
            data.buyButtonObj = Button("Buy", row, row, "OnBuy");
            data.icon = Make("CrystalIcon", row);
            data.priceLabel = Label("Price", row);
        }

        manager.buyCoinPanel = Make("BuyCoinPanel", right);
        Label("Info", manager.buyCoinPanel, "Crystal packs");

        GameObject setting = manager.settingPanel = Make("SettingPanel", right);
        setting.AddComponent<OptionsPanel>();
        // HomeWeb sends to the settings panel itself; the remaining settings buttons send to the
        // UI root.
        Buttons(setting, setting, "HomeWeb:OpenHomeWeb");
        Buttons(setting, ui, "Rate:Rate", "MoreGame:MoreGame", "Leaderboard:ShowLeaderboard", "Achievement:ShowAchievement", "Quit:ShowGameExit");

        GameObject play = manager.playPanel = Hidden("PlayPanel", ui);
        RunningPanel running = play.AddComponent<RunningPanel>();
        running.coinLabel = Label("Crystals", play);
        running.scoreLabel = Label("Score", play);
        running.countDownLabel = Label("CountDown", play);
        // Pause goes to the UI root, while the speed buttons send to the play panel, where
        // RunningPanel sits.
        Buttons(play, ui, "Pause:ShowPause");
        Buttons(play, play, "SpeedUp:SpeedUp", "SpeedDown:SpeedDown");
        Make("AccelerationButton", play).AddComponent<AccelerationButton>();

        GameObject pause = manager.pausePanel = Hidden("PausePanel", ui);
        PausePanel paused = pause.AddComponent<PausePanel>();
        paused.scoreLabel = Label("Score", pause);
        paused.distanceLabel = Label("Distance", pause);
        paused.crystalLabel = Label("Crystals", pause);
        // Resume sends to the UI root, while Menu sends to the pause panel itself.
        Buttons(pause, ui, "Resume:ResumeGame");
        Buttons(pause, pause, "Menu:ClickMenu");

        GameObject fail = manager.failPanel = Hidden("FailPanel", ui);
        FailPanel failed = fail.AddComponent<FailPanel>();
        failed.scoreLabel = Label("Score", fail);
        failed.distanceLabel = Label("Distance", fail);
        failed.crystalLabel = Label("Crystals", fail);
        // The fail panel carries DialogExit alongside FailPanel, and its buttons send to itself.
        fail.AddComponent<DialogExit>();
        Buttons(fail, fail, "Restart:ClickRestart", "Main:BackMain");

        GameObject chestObj = manager.chestPanel = Hidden("ChestPanel", ui);
        chestObj.AddComponent<Animation>();
        ChestPanel chest = chestObj.AddComponent<ChestPanel>();
        chest.aniName = "open";
        chest.button = Button("Open", chestObj, chestObj, "OpenChest");
        chest.glowObj = Make("Glow", chestObj);
        // Probabilities of 60, 25 and 15 add up to 100. The prize objects are made in the same
        // order, so contents[i], objs[i] and the ChestContent on objs[i] describe one prize.
        chest.contents = new List<ChestItem>
        {
            new ChestItem { id = "00000", probability = 60, amount = 100 },
            new ChestItem { id = "20006", probability = 25, amount = 1 },
            new ChestItem { id = "20008", probability = 15, amount = 1 },
        };
        chest.objs = new List<GameObject>();
        string[] prizes = { "crystals_x100", "revive_x1", "double_crystal_x1" };
        for (int i = 0; i < 3; ++i)
        {
            GameObject prize = Sprite("Prize", chestObj, prizes[i]).gameObject;
            prize.AddComponent<ChestContent>().item = chest.contents[i];
            chest.objs.Add(prize);
        }
        Buttons(chestObj, ui, "Close:CloseChestPanel");

        // Both money warnings are built alike with the same text; they differ only in which
        // PanelManager field holds them.
        manager.moneyWarnPanel = Dialog("MoneyWarnPanel", ui, "Not enough crystals").AddComponent<MoneyWarnPanel>().gameObject;
        manager.moneyWarnWithoutBuyPanel = Dialog("MoneyWarnWithoutBuyPanel", ui, "Not enough crystals").AddComponent<MoneyWarnPanel>().gameObject;
        Buttons(manager.moneyWarnPanel, manager.moneyWarnPanel, "Close:Close", "GetCrystal:GetCrystal");
        Buttons(manager.moneyWarnWithoutBuyPanel, manager.moneyWarnWithoutBuyPanel, "Close:Close", "GetCrystal:GetCrystal");
        // The two exit dialogs are likewise built alike, and each sends Cancel and Confirm to
        // itself.
        manager.confirmExitPanel = Dialog("ConfirmExitPanel", ui, "Leave the game?").AddComponent<DialogExit>().gameObject;
        manager.gameExitPanel = Dialog("GameExitPanel", ui, "Quit the game?").AddComponent<DialogExit>().gameObject;
        Buttons(manager.confirmExitPanel, manager.confirmExitPanel, "Cancel:Cancel", "Confirm:Confirm");
        Buttons(manager.gameExitPanel, manager.gameExitPanel, "Cancel:Cancel", "Confirm:Confirm");
    }

    /// <summary>
    /// A street prefab: three roads of 30 m with crystals, a skill, a treasure, trap places and an
    /// end trigger each; level 2 has a gap on its second road and a broken right edge on its third.
    /// </summary>
    static GameObject Street(string name, string tag, int level)
    {
        // It is made with new GameObject, not Root, so the prefab stays out of roots. It starts
        // inactive, carrying the tag the pool uses for it.
        GameObject street = new GameObject(name);
        street.tag = tag;
        street.SetActive(false);
        RoadUtil markers = street.AddComponent<RoadUtil>();
        // The street's own markers span 0 to 90 m, the length of its three 30 m roads.
        markers.m_start = Make("start", street).transform;
        markers.m_end = Make("end", street, 0, 0, 90).transform;
        StreetUtil streetUtil = street.AddComponent<StreetUtil>();
        streetUtil.myRoadUtil = markers;
        streetUtil.roads = new RoadUtil[3];
        for (int i = 0; i < 3; ++i)
        {
            // Roads sit at z 0, 30 and 60. Inside each road, crystals are at 2 to 10 m, the skill
            // at 13, the treasure at 18, the trap place at 24 and the end trigger at 29.5.
            GameObject road = Make("road" + i, street, 0, 0, 30 * i);
            streetUtil.roads[i] = road.AddComponent<RoadUtil>();
            ObjectUtil objects = road.AddComponent<ObjectUtil>();
            objects.coins = Make("crystals", road);
            for (int k = 0; k < 5; ++k)
            {
                GameObject crystal = Make("crystal", objects.coins, 0, 0, 2 + 2 * k);
                Box(crystal, 1, 1, 1);
                crystal.AddComponent<Item01Trigger>();
                crystal.AddComponent<Rotate>();
                // Each crystal carries an 8 x 4 x 8 box with CoinMove, much wider than its own 1 x
                // 1 x 1 box.
                Box(Make("magnet reach", crystal), 8, 4, 8).gameObject.AddComponent<CoinMove>();
            }
            objects.skill = Make("skill", road);
            GameObject item = Make("item", objects.skill, 0, 0, 13);
            Box(item, 1, 1, 1);
            item.AddComponent<SkillRotate>();
            // The case number is the road's place across both levels: level 1 roads give 0 to 2
            // and level 2 roads give 3 to 5. So level 2's road 2 gives 5 and gets a battery, like
            // level 1's road 0.
            switch ((level - 1) * 3 + i)
            {
                case 0: case 5: item.name = "battery"; item.AddComponent<Item02Trigger>(); break;
                case 1: item.name = "magnet"; item.AddComponent<MagnetTrigger>(); break;
                case 2: item.name = "shield"; item.AddComponent<InvincibleTrigger>(); break;
                case 3: item.name = "magnet"; item.AddComponent<Item03Trigger>(); break;
                case 4: item.name = "shield"; item.AddComponent<Item04Trigger>(); break;
            }
            objects.treasure = Make("treasure", road, 0, 0, 18);
            Box(objects.treasure, 1, 1, 1);
            // Treasure ids follow the same count: level 1 gives 40001 to 40003, and level 2 gives
            // 40004 to 40006.
            objects.treasure.AddComponent<TreasureTrigger>().treasureId = (40000 + (level - 1) * 3 + i + 1).ToString();
            Trap11Util traps = objects.trapUtil = Make("traps", road).AddComponent<Trap11Util>();
            // Each road has a single trap place, and the trap util gets a shift length of 2.
            traps.positions = new Transform[] { Make("trap place", traps.gameObject, 0, 0, 24).transform };
            traps.shiftLength = 2;
            // The 10 x 4 x 1 end box at 29.5 m spans the road's width. Player.OnTriggerEnter
            // passes it on to MapManager.TriggerEnd.
            Box(Make("end" + i, road, 0, 0, 29.5f), 10, 4, 1).gameObject.AddComponent<RoadTriggerUtil>();
        }
        if (level == 2)
        {
            // On level 2, the gap box sits 16 m into the second road, 46 m along the street. The
            // broken edge runs 30 m long at x 2 on the third road, the offset of lane 1 at the
            // default lane width of 2.
            Box(Make("gap", streetUtil.roads[1].gameObject, 0, 0, 16), 10, 4, 1).gameObject.AddComponent<JumpTrigger>();
            Box(Make("broken edge", streetUtil.roads[2].gameObject, 2, 0, 15), 1, 4, 30).gameObject.AddComponent<FallTrigger>();
        }
        return street;
    }

    static GameObject Trap()
    {
        // The pooled trap is also kept out of roots, starts inactive and has a 1.5 x 2 x 1.5 box
        // with HurtTrigger.
        GameObject trap = new GameObject("trap11");
        trap.tag = "trap11";
        trap.SetActive(false);
        Box(trap, 1.5f, 2, 1.5f);
        trap.AddComponent<HurtTrigger>();
        return trap;
    }

    static GameObject Root(string name)
    {
        // Every top-level object goes through here, so that it is recorded in roots.
        GameObject go = new GameObject(name);
        roots.Add(go);
        return go;
    }

    static GameObject Make(string name, GameObject parent, float x = 0, float y = 0, float z = 0)
    {
        GameObject go = new GameObject(name);
        // The position is local to the parent. The parent must not be null, since its transform is
        // read.
        go.transform.parent = parent.transform;
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    static GameObject Hidden(string name, GameObject parent)
    {
        GameObject go = Make(name, parent);
        go.SetActive(false);
        return go;
    }

    static GameObject Dialog(string name, GameObject parent, string text)
    {
        // A dialog starts hidden and has one Text label.
        GameObject go = Hidden(name, parent);
        Label("Text", go, text);
        return go;
    }

    static Collider Box(GameObject go, float x, float y, float z)
    {
        // The collider is returned so callers can hand it to scripts, as Checkbox does.
        Collider box = go.AddComponent<Collider>();
        box.size = new Vector3(x, y, z);
        return box;
    }

    static UILabel Label(string name, GameObject parent, string text = "")
    {
        UILabel label = Make(name, parent).AddComponent<UILabel>();
        label.text = text;
        return label;
    }

    static UISprite Sprite(string name, GameObject parent, string spriteName)
    {
        UISprite sprite = Make(name, parent).AddComponent<UISprite>();
        sprite.spriteName = spriteName;
        return sprite;
    }

    static GameObject Button(string name, GameObject parent, GameObject target, string function)
    {
        GameObject go = Make(name, parent);
        UIButtonMessage message = go.AddComponent<UIButtonMessage>();
        // The target is the object whose components receive the function name: the UI root, the
        // panel itself or a row, depending on the caller.
        message.target = target;
        message.functionName = function;
        return go;
    }

    /// <summary>
    /// One button per "Name:Function", each sending Function to target.
    /// </summary>
    static void Buttons(GameObject parent, GameObject target, params string[] buttons)
    {
        foreach (string button in buttons)
        {
            // Only parts[0] and parts[1] are read, so an entry without a colon has no parts[1] and
            // throws.
            string[] parts = button.Split(':');
            Button(parts[0], parent, target, parts[1]);
        }
    }

    static Collider Checkbox(string name, GameObject parent, string function)
    {
        GameObject go = Make(name, parent);
        UICheckbox checkbox = go.AddComponent<UICheckbox>();
        // The receiver is the parent, so the panel's own component gets the checkbox event.
        checkbox.eventReceiver = parent;
        checkbox.functionName = function;
        return Box(go, 1, 1, 1);
    }

    static void Consumer(GameObject parent, string name, string id, string title, int price)
    {
        GameObject row = Make(name, parent);
        ConsumerItemData data = row.AddComponent<ConsumerItemData>();
        data.item = new ConsumerItem { id = id, name = title, price = price };
        // Each consumer row sends OnBuy to itself, where ConsumerItemData sits.
        data.buyButtonObj = Button("Buy", row, row, "OnBuy");
        data.priceLabel = Label("Price", row);
        data.amountLabel = Label("Owned", row);
    }
}
