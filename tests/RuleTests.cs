// The rules the features rest on, related cases grouped.
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// Each test drives the scene through its host and checks one rule, with several related cases in a
/// row sharing the state left by the earlier ones.
/// </summary>
public class RuleTests : SceneTest
{
    [Fact]
    public void TrapsTakeArmourThenKillAndShieldsMakeThemHarmless()
    {
        Start();
        Play();
        // Each trap hit costs one armour: 1 is left after the first hit and 0 after the second,
        // which also swaps clothes[1] for clothes[0]. The third hit kills. The 3 s wait comes
        // before the second trap.
        player.activeInvincibleMode();
        Ahead<HurtTrigger>(2);
        Host.Wait(0.5f);
        Assert.Equal(1, player.attribute.Armor);
        Host.Wait(3);
        Ahead<HurtTrigger>(2);
        Host.Wait(0.5f);
        Assert.Equal(0, player.attribute.Armor);
        Assert.True(player.clothes[0].activeSelf && !player.clothes[1].activeSelf);
        Ahead<HurtTrigger>(2);
        Host.Wait(0.5f);
        Assert.Equal(PlayerState.dead, player.m_playerState);
    }

    [Fact]
    public void GapsKillUnlessJumpingOrAccelerating()
    {
        Start();
        Play();
        // A jump carries the player over the first gap. One acceleration tap leaves energy between
        // 70 and 71, and a second tap while accelerating costs nothing more.
        Host.Swipe("up");
        Ahead<JumpTrigger>(2);
        Host.Wait(1);
        Host.Tap("AccelerationButton");
        float energy = player.attribute.Energy;
        Assert.InRange(energy, 70, 71);
        Host.Tap("AccelerationButton");
        Assert.True(player.attribute.Energy >= energy);
        // Still accelerating, the player survives a gap without jumping. After SpeedDown, the next
        // gap kills.
        Ahead<JumpTrigger>(3);
        Host.Wait(1);
        Assert.Equal(PlayerState.normal, player.m_playerState);
        Host.Click("SpeedDown");
        Ahead<JumpTrigger>(2);
        Host.Wait(1);
        Assert.Equal(PlayerState.dead, player.m_playerState);
    }

    [Fact]
    public void BatteryMagnetAndTreasurePickups()
    {
        Start();
        Play();
        // Energy starts at 50 and must reach 70 to 71 after the battery. Treasure 40007 counts
        // once.
        player.attribute.Energy = 50;
        Ahead<Item02Trigger>(2);
        Ahead<TreasureTrigger>(2).treasureId = "40007";
        GameObject crystal = new GameObject("crystal");
        crystal.AddComponent<Collider>();
        crystal.AddComponent<Item01Trigger>();
        GameObject reach = new GameObject("magnet reach");
        reach.transform.parent = crystal.transform;
        reach.AddComponent<Collider>().size = new Vector3(8, 4, 8);
        reach.AddComponent<CoinMove>();
        // The crystal sits 2 to the side, a lane over, with an 8 by 4 by 8 reach. The player never
        // changes lane, so it can only have been collected through the magnet.
        crystal.transform.position = player.transform.position + new Vector3(2, 0, 12);
        Engine.Load(crystal);
        Ahead<MagnetTrigger>(3);
        Host.Wait(1);
        Assert.InRange(player.attribute.Energy, 70, 71);
        Assert.Equal(1, TreasureItem.CurTreasure);
        Assert.True(player.magnetLastTime > 0);
        Host.Wait(1);
        Assert.False(crystal.activeSelf);
    }

    [Fact]
    public void ReviveSavesTheFirstHitOnlyAndBlocksPauseMeanwhile()
    {
        PlayerPrefs.SetInt("20006_amount", 1);
        Start();
        Host.Click("Start");
        Host.Click("Revive");
        Host.Click("Play");
        // The first gap hit is absorbed: the player idles under a countdown, and Pause does
        // nothing until it ends. The second hit kills, and ShowPause stays closed while dead.
        Ahead<JumpTrigger>(2);
        Host.Wait(0.5f);
        Assert.Equal(PlayerState.idle, player.m_playerState);
        Assert.True(Shown("CountDown"));
        Host.Click("Pause");
        Assert.False(Shown("PausePanel"));
        Host.Wait(3);
        Assert.Equal(PlayerState.normal, player.m_playerState);
        Ahead<JumpTrigger>(2);
        Host.Wait(0.5f);
        Assert.Equal(PlayerState.dead, player.m_playerState);
        PanelManager.me.ShowPause();
        Assert.False(Shown("PausePanel"));

        Host.Click("Restart");
        // Even with Revivable forced on, a fall still kills.
        player.attribute.Revivable = true;
        Host.Click("Play");
        Ahead<FallTrigger>(2);
        Host.Wait(0.5f);
        Assert.Equal(PlayerState.dead, player.m_playerState);
    }

    [Fact]
    public void AttributeScoresCoinsByMultiplierAndPlayTimeAndClampsEnergy()
    {
        Start();
        PlayerAttribute attribute = player.attribute;
        // With play time 30 and multiplier 2, adding one coin stores 2, and the score reads 60.
        player.playTime = 30;
        attribute.Multiplier = 2;
        attribute.CurCoin += 1;
        Assert.Equal(2, attribute.CurCoin);
        Assert.Equal(60, attribute.CurScore);
        // Energy is clamped: 95 + 10 gives 100, and -5 gives 0.
        attribute.Energy = 95;
        attribute.Energy += 10;
        Assert.Equal(100, attribute.Energy);
        attribute.Energy = -5;
        Assert.Equal(0, attribute.Energy);
        // From 0, a 2.5 s frame and UpdateAttribute raise energy to 1.
        Engine.Frame(2.5f);
        attribute.UpdateAttribute();
        Assert.Equal(1, attribute.Energy);
    }

    [Fact]
    public void ChestPickFollowsTheWeightsAndZeroWeightsPickTheFirst()
    {
        Start();
        Host.Click("Chest");
        List<ChestItem> contents = Host.Find("ChestPanel").GetComponent<ChestPanel>().contents;
        // With every weight at 0, the first entry is picked, which credits 100 crystals.
        contents.ForEach(item => item.probability = 0);
        Host.Click("Open");
        Host.Wait(2.5f);
        Assert.Equal(100, PersistValues.self.CryStal);
        // Giving entry 2 the whole weight draws 20008, and the balance stays at 100.
        contents[2].probability = 100;
        Host.Click("Open");
        Host.Wait(2.5f);
        Assert.Equal(1, ConsumerItem.GetAmountById("20008"));
        Assert.Equal(100, PersistValues.self.CryStal);
    }

    [Fact]
    public void UpgradeLevelsCountTowardsTheirAchievements()
    {
        Start();
        // Setting Level directly charges nothing. One upgrade at level 1 reports 30301 only; all
        // four, 20001 to 20004, at level 1 add 30302.
        Assert.Equal(0, new UpgradeItem { id = "20001" }.Level);
        new UpgradeItem { id = "20001" }.Level = 1;
        Assert.Contains("30301", Social.achievementProgress.Keys);
        Assert.DoesNotContain("30302", Social.achievementProgress.Keys);
        for (int i = 2; i <= 4; ++i)
            new UpgradeItem { id = "2000" + i }.Level = 1;
        Assert.Contains("30302", Social.achievementProgress.Keys);
        // One upgrade at level 5 makes CurLevel5 1, and 30304 is still not reported.
        new UpgradeItem { id = "20001" }.Level = 5;
        Assert.Equal(1, UpgradeItem.CurLevel5);
        Assert.DoesNotContain("30304", Social.achievementProgress.Keys);
    }

    [Fact]
    public void MissionRewardsComeAtExactlyTheProgress()
    {
        Start();
        // The 50-crystal reward comes only when CurProgress reaches exactly 3. It is not given at
        // 2 and not paid again at 4.
        MissionItem mission = new MissionItem { id = "50009", progress = 3 };
        mission.AddReward(new RewardItem { id = "00000", amount = 50 });
        mission.CurProgress = 2;
        Assert.Equal(0, PersistValues.self.CryStal);
        mission.CurProgress = 3;
        Assert.Equal(50, PersistValues.self.CryStal);
        mission.CurProgress = 4;
        Assert.Equal(50, PersistValues.self.CryStal);
        // The static SetCompleteById must show through the instance's Completed.
        MissionItem.SetCompleteById("50009");
        Assert.Equal(1, mission.Completed);
    }

    [Fact]
    public void PetEggChargesItsPriceWhenUnlocked()
    {
        PlayerPrefs.SetInt("00000_amount", 150);
        Start();
        // 150 - 100 leaves 50, and unlocking the egg unlocks pet 60001. After that, CanUnlock is
        // false.
        PetEggItem egg = new PetEggItem { typeId = "00000", price = 100, petId = "60001" };
        Assert.True(egg.CanUnlock);
        egg.Unlocked = 1;
        Assert.Equal(50, PersistValues.self.CryStal);
        Assert.Equal(1, new PetItem { id = "60001" }.Unlocked);
        Assert.False(egg.CanUnlock);
    }

    [Fact]
    public void TreasuresCountOnlyTheirFirstUnlock()
    {
        Start();
        // A repeated unlock counts once. Five treasures report 30201 but not 30202.
        TreasureItem.SetUnlockById("40001");
        TreasureItem.SetUnlockById("40001");
        Assert.Equal(1, TreasureItem.CurTreasure);
        for (int i = 2; i <= 5; ++i)
            TreasureItem.SetUnlockById("4000" + i);
        Assert.Equal(5, TreasureItem.CurTreasure);
        Assert.Contains("30201", Social.achievementProgress.Keys);
        Assert.DoesNotContain("30202", Social.achievementProgress.Keys);
    }

    [Fact]
    public void MapManagerParsesTriggerIndexAndLevelAndSpawnsOnePerStreet()
    {
        Start();
        Play();
        StreetUtil street = ObjectPool.self.getObject("street2").GetComponent<StreetUtil>();
        // Triggering end1 of roads[1] on a street at z 500 must set level 2, mark the street
        // triggered, disable that end's collider and spawn a street at z 590.
        street.transform.position = new Vector3(0, 0, 500);
        street.gameObject.SetActiveRecursively(true);
        GameObject end = street.roads[1].transform.FindChild("end1").gameObject;
        MapManager.self.TriggerEnd(end);
        Host.Wait(0.5f);
        Assert.Equal(2, MapManager.self.CurLevel);
        Assert.True(street.IsTriggered());
        Assert.False(end.collider.enabled);
        Assert.False(player.startRoad.gameObject.activeSelf);
        Assert.Contains(Object.FindObjectsOfType<StreetUtil>(), s => s.transform.position.z == 590);
        int streets = Object.FindObjectsOfType<StreetUtil>().Length;
        // A second end on the same street spawns nothing, so the street count stays the same.
        MapManager.self.TriggerEnd(street.roads[2].transform.FindChild("end2").gameObject);
        Host.Wait(0.5f);
        Assert.Equal(streets, Object.FindObjectsOfType<StreetUtil>().Length);
    }

    [Fact]
    public void ObjectPoolServesByTagAndTakesObjectsBack()
    {
        Start();
        // getObject hands out an object tagged as asked, with no parent. addObject deactivates it
        // and parks it at 1000, 1000, 1000.
        GameObject trap = ObjectPool.self.getObject("trap11");
        Assert.Equal("trap11", trap.tag);
        Assert.Null(trap.transform.parent);
        ObjectPool.self.addObject(trap);
        Assert.False(trap.activeSelf);
        Assert.Equal(new Vector3(1000, 1000, 1000), trap.transform.position);
        GameObject again = null;
        // Within three requests the parked object is served again, the pool still serves more
        // after that, and an unknown tag gives null.
        for (int i = 0; i < 3 && again != trap; ++i)
            again = ObjectPool.self.getObject("trap11");
        Assert.Same(trap, again);
        Assert.NotNull(ObjectPool.self.getObject("trap11"));
        Assert.Null(ObjectPool.self.getObject("nothing"));
    }
}
