/*
 * Checks the mission scene entered through Play.Mission, which goes from the menu's mission list
 * through the loading screen into the chosen mode. Commands drive GameManager's weapon slots, kill
 * count, grenade, success, failure, pause, restart and fade calls, and the tests read the results
 * from HUD texts, PlayerPrefs and GameValues. Rewards are traced from a new player's 3000 cash and
 * 10 gold. The last tests cover scene helpers: AI sight, timed deactivation and destruction,
 * Custom's delayed switching, a colour animator and gizmos.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MissionTests
{
    [Theory]
    [InlineData("Story", 2)]
    [InlineData("Contract", 2)]
    [InlineData("Pistol", 10)]
    [InlineData("Sniper", 16)]
    public void EachModeStartsWithItsWeaponMissionAndGoal(string mode, int slot)
    {
        using Play play = new Play(() => PlayerPrefs.SetInt("GrenadesHave", 2)).Menu().Mission(mode);
        GameManager gm = Play.Get<GameManager>("GameManager");
        // Each mode hands out one weapon in its own slot of weaponOrder, and every other slot
        // stays inactive.
        GameObject held = gm._playerWeapons.weaponOrder[slot];
        Assert.True(held.activeSelf && held.GetComponent<WeaponBehavior>().haveWeapon);
        Assert.Equal(1, gm._playerWeapons.weaponOrder.Count(w => w && w.activeSelf));
        // The saved 2 grenades become the grenade weapon's ammo.
        Assert.True(gm.Gurnades.haveWeapon && gm.Gurnades.ammo == 2);
        Assert.False(gm.movementJoystick.activeSelf);
        Assert.True(Play.Active(mode + "Mission0"));
        // The pause text names the mode and the mission counted from 1, and the kill goal is 3.
        Assert.Equal((mode + " 1: Clear the checkpoint", "0/3"), (Play.Text("MissionDetailsPauseText"), Play.Text("GamePlayKills")));
    }

    [Fact]
    public void HudShowsTheHeldWeaponsRoundsAndHealth()
    {
        using Play play = new Play().Menu().Mission();
        Assert.Equal("30/300", Play.Text("totalBulletsCount"));
        play.Do("set Player.hitPoints 40", "click Player SelectWeaponSimple 16", "wait 0.04");
        // hitPoints 40 shows 0.4 on the health bar, and slot 16 reports its own 10 rounds of 100.
        Assert.Equal(("10/100", 0.4f), (Play.Text("totalBulletsCount"), Play.Get<Image>("healthSlider").fillAmount));
    }

    [Fact]
    public void KillsCountHeadshotsShowAndTheStoryMovesOn()
    {
        using Play play = new Play().Menu().Mission();
        play.Do("set GameManager.kills 1", "click GameManager updateKills");
        // One kill of three leaves the player where he started.
        Assert.Equal(("1/3", default(Vector3)), (Play.Text("GamePlayKills"), Play.Find("Player").transform.position));
        play.Do("set GameManager.kills 2", "click GameManager updateKills", "click GameManager headShot");
        // The second kill moves the player to (20, 0, 0) and leaves only the group's third enemy
        // active.
        Assert.Equal(new Vector3(20, 0, 0), Play.Find("Player").transform.position);
        Assert.True(!Play.Active("Story0Enemy0") && !Play.Active("Story0Enemy1") && Play.Active("Story0Enemy2"));
        Assert.True(Play.Active("headshotAnimation"));
        Assert.Equal((2, 1), (PlayerPrefs.GetInt("NumberOfTotalKills"), PlayerPrefs.GetInt("NumberOfHeadshots")));
    }

    [Fact]
    public void PositionChange_IsTheStorysOnly()
    {
        using Play play = new Play().Menu().Mission("Pistol");
        // Outside Story mode, two kills neither move the player nor hide enemies.
        play.Do("set GameManager.kills 2", "click GameManager updateKills");
        Assert.Equal(default(Vector3), Play.Find("Player").transform.position);
        Assert.True(Play.Active("Pistol0Enemy0"));
    }

    [Fact]
    public void AThrownGrenadeIsSpentAndCounted()
    {
        using Play play = new Play(() => PlayerPrefs.SetInt("GrenadesHave", 2)).Menu().Mission();
        play.Do("click GameManager grenadeTrhown");
        // A throw updates the HUD count, the saved grenades and the thrown total.
        Assert.Equal(("1", 1, 1), (Play.Text("numberOfGrenades"), PlayerPrefs.GetInt("GrenadesHave"), PlayerPrefs.GetInt("NumberOfGrenadesThrown")));
    }

    [Fact]
    public void SuccessPaysRewardsAndOpensTheNextMission()
    {
        using Play play = new Play().Menu().Mission();
        Assert.Contains("Sound: MissionSuccessful", play.Do("click GameManager headShot", "click GameManager MissionSuccessful"));
        // One headshot adds 50 to the 500 cash base and 10 to the 100 XP base, and the gold reward
        // is 1.
        Assert.Equal(("Objective Successful", "500 + 50x1", "1", "100 + 10x1"), (Play.Text("MissionStatusGameOverText"), Play.Text("CashRewardGameOverText"), Play.Text("GoldRewardGameOverText"), Play.Text("XPRewardGameOverText")));
        // 3000 + 550 = 3550 cash, 10 + 1 = 11 gold and 110 XP.
        Assert.Equal((3550, 11, 110, 1), (GameValues.cash, GameValues.gold, GameValues.xp, PlayerPrefs.GetInt("TotalMissionsSuccessful")));
        // On success retry is hidden and the player's FPSPlayer is disabled.
        Assert.True(Play.Active("GameOverScreen") && !Play.Active("RetryGameOverButton") && !Play.Get<FPSPlayer>("Player").enabled);
        play.Do("click GameManager backToMenu", "wait 1");
        // The next story mission opens, so the menu shows 2 of 3.
        Assert.Equal("2/3", Play.Text("StoryMissionsText"));
    }

    [Fact]
    public void Success_RestartIsNotCountedAndOnlyAnExistingNextStoryOrPistolMissionOpens()
    {
        // Missions 1 and 2 are open and the rifle is at upgrade level 3, so mission 2, the last of
        // three, can be started.
        using (Play play = new Play(() => { PlayerPrefs.SetInt("StoryLockStatus1", 1); PlayerPrefs.SetInt("StoryLockStatus2", 1); PlayerPrefs.SetInt("M4 CarbineupgradeLevel", 3); }))
        {
            play.Menu().Mission("Story", 2).Do("click GameManager MissionSuccessful", "click GameManager restart", "wait 0.1", "click GameManager MissionSuccessful");
            // Only the first run counts as played, and no lock key is written for a fourth story
            // mission.
            Assert.Equal((1, false), (PlayerPrefs.GetInt("TotalMissionsPlayed"), PlayerPrefs.HasKey("StoryLockStatus3")));
        }
        using (Play play = new Play())
        {
            play.Menu().Mission("Contract").Do("click GameManager MissionSuccessful");
            play.Do("click GameManager backToMenu", "wait 1");
            play.Mission("Pistol").Do("click GameManager MissionSuccessful");
            // A Contract success opens no next contract, while a Pistol success opens pistol
            // mission 1.
            Assert.Equal((0, 1), (PlayerPrefs.GetInt("ContractLockStatus1"), PlayerPrefs.GetInt("PistolLockStatus1")));
        }
    }

    [Fact]
    public void FailurePaysHeadshotsAndOffersARetry()
    {
        using Play play = new Play().Menu().Mission();
        Assert.Contains("Sound: MissionFailed", play.Do("click GameManager headShot", "click GameManager MissionFailed"));
        Assert.Equal(("Objective Failed", "0", Color.red), (Play.Text("MissionStatusGameOverText"), Play.Text("GoldRewardGameOverText"), Play.Get<Image>("GameOverScreen").color));
        Assert.True(Play.Active("RetryGameOverButton"));
        // The headshot's 50 cash is kept (3050), gold stays 10 and XP becomes 25.
        Assert.Equal((3050, 10, 25, 1), (GameValues.cash, GameValues.gold, GameValues.xp, PlayerPrefs.GetInt("TotalMissionsFailed")));
    }

    [Fact]
    public void PauseFreezesAfterASecondAndResumeGoesOn()
    {
        using Play play = new Play().Menu().Mission();
        // Pause switches the audio snapshot at once but leaves time running for one more second.
        Assert.Contains("Audio: snapshot paused", play.Do("click GameManager pause"));
        Assert.Equal(1, Time.timeScale);
        play.Do("wait 1");
        float frozen = Time.time;
        play.Do("wait 1");
        // After that second, timeScale is 0 and Time.time stands still.
        Assert.Equal((0f, frozen), (Time.timeScale, Time.time));
        Assert.Contains("Audio: snapshot Unpaused", play.Do("click GameManager resume"));
        Assert.True(Time.timeScale == 1 && Time.time > frozen);
        // Resuming within the delay stops the pending freeze, so time still runs 1.5 seconds
        // later.
        play.Do("click GameManager pause", "wait 0.5", "click GameManager resume", "wait 1.5");
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void RestartReloadsTheMissionAndBackGoesToTheLevelSelection()
    {
        using Play play = new Play().Menu().Mission();
        Assert.Contains("Scene loaded: Mission", play.Do("click GameManager restart", "wait 0.1"));
        Assert.True(PlayerPrefs.GetInt("isRestart") == 1 && Play.Active("StoryMission0"));
        // Back to menu passes through Loading and Intro and opens the level selection with its
        // detail panel.
        Assert.Contains("Scene loaded: Loading\nScene loaded: Intro\nScene loaded: Menu", play.Do("click GameManager backToMenu", "wait 1").Replace("\r", ""));
        Assert.True(Play.Active("levelSelectionScreen") && Play.Active("detailPanel"));
        // The menu reload leaves no second Ads object.
        Assert.Single(Object.FindObjectsOfType<Ads>());
    }

    [Fact]
    public void FadeClearsTheScreenOverASecond()
    {
        using Play play = new Play().Menu().Mission();
        Image fade = Play.Get<Image>("Fade");
        play.Do("click GameManager fadeScreen");
        float start = fade.color.a;
        play.Do("wait 0.5");
        float half = fade.color.a;
        play.Do("wait 0.6");
        // Fade starts nearly opaque, is about half clear at 0.5 s and fully clear by 1.1 s.
        Assert.True(start > 0.9f && half > 0.3f && half < 0.7f && fade.color.a == 0);
    }

    [Fact]
    public void AWeaponSlotGetsTheUpgradedStatsBoughtInTheMenu()
    {
        using Play play = new Play().Menu();
        play.Do("click MainMenu openWeaponScreen Assult", "click MainMenu upgradeWeapon");
        play.Mission();
        WeaponBehavior held = Play.Get<WeaponBehavior>("M4Carbine");
        // The mission weapon carries the upgrade: damage 35, clip 30 to 32, reserve 300 to 320,
        // both full.
        Assert.Equal((35f, 32, 32, 320, 320), (held.damage, held.bulletsLeft, held.bulletsPerClip, held.ammo, held.maxAmmo));
    }

    [Fact]
    public void AnAIPlayerSeesThePlayerOnlyInClearSight()
    {
        using Play play = new Play().Menu().Mission();
        // From the start, enemy 0 has clear sight of the player and enemy 2 does not, until two
        // kills move the player to (20, 0, 0).
        Assert.Contains("CanSee: True", play.Do("click Story0Enemy0 CanSee"));
        Assert.Contains("CanSee: False", play.Do("click Story0Enemy2 CanSee"));
        play.Do("set GameManager.kills 2", "click GameManager updateKills");
        Assert.Contains("CanSee: True", play.Do("click Story0Enemy2 CanSee"));
    }

    [Fact]
    public void TimedObjectsDeactivateOrGo()
    {
        using Play play = new Play().Menu().Mission();
        play.Do("click GameManager headShot", "wait 1");
        // A second after the headshot its animation is deactivated but still exists.
        Assert.False(Play.Active("headshotAnimation"));
        Assert.Contains(Engine.objects, g => g.name == "headshotAnimation");
        play.Do("wait 2");
        // The mission start banner is destroyed, not just hidden, by the later wait.
        Assert.DoesNotContain(Engine.objects, g => g.name == "MissionStartBanner");
    }

    [Fact]
    public void CustomSwitchesObjectsNowOrAfterADelay()
    {
        using Play play = new Play().Menu();
        GameObject[] objects = { new GameObject("a"), new GameObject("b") };
        // Without a delay, the objects switch at once.
        Custom.EnableDisableObjects(objects, false);
        Assert.False(objects[0].activeSelf);
        Custom.EnableDisableObjects(objects, 1, true);
        play.Do("wait 0.9");
        // With a one-second delay both objects are still off at 0.9 s and on by 1.1 s.
        Assert.False(objects[1].activeSelf);
        play.Do("wait 0.2");
        Assert.True(objects[0].activeSelf && objects[1].activeSelf);
    }

    [Fact]
    public void ColorAnimatorMovesBetweenItsColours()
    {
        using Play play = new Play().Menu().Mission();
        Image overlay = Play.Get<Image>("DamageOverlay");
        // 100 samples 0.02 s apart cover two seconds of the overlay's animation.
        float[] alphas = Enumerable.Range(0, 100).Select(i => { play.Do("wait 0.02"); return overlay.color.a; }).ToArray();
        Assert.All(alphas, a => Assert.InRange(a, 0, 0.5f));
        // Alpha stays within 0 to 0.5 yet spans more than 0.45 of it, and red stays 1.
        Assert.True(alphas.Max() - alphas.Min() > 0.45f && overlay.color.r == 1);
    }

    [Fact]
    public void GizmosMarkSpotsInTheSceneView()
    {
        using Play play = new Play().Menu().Mission();
        // The gizmos command prints each gizmo with its shape, position, size and colour.
        string drawn = play.Do("gizmos");
        Assert.Contains("SpawnPoint: sphere at (0.00, 0.00, 25.00) radius 0.25 RGBA(1.000, 0.920, 0.016, 1.000)", drawn);
        Assert.Contains("CoverPoint: cube at (5.00, 0.00, 5.00) size (0.50, 0.50, 0.50) RGBA(1.000, 0.000, 0.000, 1.000)", drawn);
        Assert.Contains("Waypoint: sphere at (20.00, 0.00, 0.00) radius 1 RGBA(0.000, 0.000, 0.000, 1.000)", drawn);
    }
}
