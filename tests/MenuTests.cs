/*
 * Checks the main menu against a new player's values and against values a test writes to
 * PlayerPrefs before the host starts. Each test reads its results back from GameValues,
 * PlayerPrefs and the texts and active flags of named scene objects. A click aimed at a button
 * object is refused with "is not interactable" when that button is disabled. Play.Again restarts
 * on the same prefs file, which is how the tests check that achievements and the tutorial state
 * persist.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void MenuStartsWithANewPlayersValuesAndStoryProgress()
    {
        using Play play = new Play().Menu();
        // A new player starts with 3000 cash, 10 gold and 20 energy.
        Assert.Equal(("3000", "10", "20"), (Play.Text("cashTexts0"), Play.Text("goldTexts1"), Play.Text("energyTexts0")));
        // One of three story missions is open, so 1/3 gives 33%.
        Assert.Equal(("1/3", "33%"), (Play.Text("StoryMissionsText"), Play.Text("overallProgressText")));
        Assert.Equal(("500", "5"), (Play.Text("MissionRewardCash"), Play.Text("GameStartEnergyText")));
        // Default settings are High quality, sensitivity 0.5 and auto fire on.
        Assert.Equal(("High", 0.5f, true), (Play.Text("QualityText"), Play.Get<Slider>("SensitivitySlider").value, Play.Get<Toggle>("AutoFireToggle").isOn));
        // Exactly one Ads object exists once the menu is up.
        Assert.Single(UnityEngine.Object.FindObjectsOfType<Ads>());
        Assert.False(Play.Active("levelSelectionScreen"));
    }

    [Fact]
    public void StartingAMissionTakesEnergyFillsTheBarAndOpensItsScene()
    {
        using Play play = new Play().Menu();
        Assert.Equal(Play.Get<mainmenu>("MainMenu").MissionUnlocked, Play.Get<Image>("MissionIcons0").sprite);
        Assert.Contains("Sound: LoadingMission", play.Do("click MissionIcons0 MainMenu.loadMission 0", "wait 0.2"));
        // Starting a mission costs 5 energy, 20 - 5 = 15, and fills the loading bar, but the scene
        // waits for GameStartButton.
        Assert.Equal((15, 1f), (GameValues.energy, Play.Get<Image>("SceneLoadingBar").fillAmount));
        Assert.True(Play.Active("GameStartButton") && Play.Active("loadingScreen"));
        Assert.Contains("Scene loaded: Mission", play.Do("click GameStartButton MainMenu.startLoadedScene", "wait 0.1"));
        Assert.True(Play.Active("StoryMission0"));
    }

    [Fact]
    public void MissionStart_RequirementRowsUpgradePopupAndLockedMissions()
    {
        using Play play = new Play(() => PlayerPrefs.SetInt("StoryLockStatus1", 1)).Menu();
        // Damage falls short of the shown requirement, so its row and the summary are red, while
        // clip size meets it and stays white.
        Assert.Equal((Color.red, Color.red, Color.white), (Play.Get<Text>("WeaponUpgradeDamageRequired").color, Play.Get<Text>("UpgradeRequiredText").color, Play.Get<Text>("WeaponUpgradeClipSizeRequired").color));
        // With mission 1 unlocked, mission 0 counts as played and its icon changes sprite.
        Assert.Equal(Play.Get<mainmenu>("MainMenu").MissionPlayed, Play.Get<Image>("MissionIcons0").sprite);
        play.Do("click MainMenu loadMission 1", "click MainMenu loadMission 2");
        // A mission whose weapon requirements are not met opens the upgrade popup instead of the
        // loading screen.
        Assert.True(Play.Active("WeaponUpgradePopup"));
        Assert.False(Play.Active("loadingScreen"));
        // Mission 2 is still locked, so its icon refuses the tap.
        Assert.Contains("MissionIcons2 is not interactable", play.Do("click MissionIcons2 MainMenu.loadMission 2"));
        play.Do("click MainMenu openWeaponScreen Assult", "click MainMenu upgradeWeapon", "click MainMenu UpdateMissionValues Story");
        // One damage upgrade of the assault rifle meets the requirement, and UpdateMissionValues
        // redraws both rows white.
        Assert.Equal((Color.white, Color.white), (Play.Get<Text>("WeaponUpgradeDamageRequired").color, Play.Get<Text>("UpgradeRequiredText").color));
    }

    [Fact]
    public void ShopShowsEachWeaponAndWrapsAtBothEnds()
    {
        using Play play = new Play().Menu();
        play.Do("click MainMenu openWeaponScreen Assult");
        // The assault shop opens on the equipped M4 Carbine: damage 30 and an overall rating of
        // 100 of 136.
        Assert.Equal(("M4 Carbine", "30", "100/136"), (Play.Text("GunNameText"), Play.Text("DamageText"), Play.Text("OverallWeaponText")));
        Assert.True(Play.Active("EquipedButton"));
        play.Do("click MainMenu nextPreviousWeapon true");
        // Next moves to the unbought AK-47 at 1500 cash, so only the buy button shows.
        Assert.Equal(("AK-47", "1500"), (Play.Text("GunNameText"), Play.Text("buyButtonPriceText")));
        Assert.True(Play.Active("BuyButton") && !Play.Active("EquipButton") && !Play.Active("EquipedButton"));
        // Previous from the first pistol wraps to the last, Desert Eagle, priced in gold, and next
        // from there wraps back to Beretta M9.
        play.Do("click MainMenu selectedWeaponType Pistol", "click MainMenu nextPreviousWeapon false");
        Assert.Equal(("Desert Eagle", "gold"), (Play.Text("GunNameText"), Play.Get<Image>("buyButtonCurrencyImage").sprite.name));
        play.Do("click MainMenu nextPreviousWeapon true");
        Assert.Equal("Beretta M9", Play.Text("GunNameText"));
    }

    [Fact]
    public void BuyingWithCashWithGoldAndWithTooLittle()
    {
        using Play play = new Play().Menu();
        play.Do("click MainMenu openWeaponScreen Assult", "click MainMenu nextPreviousWeapon true", "click BuyButton MainMenu.buyWeaponButton");
        // AK-47 costs 1500: 3000 - 1500 = 1500, and AssultRifle1 is saved as bought.
        Assert.Equal((1500, 1, "Purchase Successfull."), (GameValues.cash, PlayerPrefs.GetInt("AssultRifle1"), Play.Text("popupText")));
        // The spend total grows by the price while the earned total stays 0.
        Assert.Equal((0, 1500), (PlayerPrefs.GetInt("TotalCashEarned"), PlayerPrefs.GetInt("TotalCashSpend")));
        Assert.True(Play.Active("EquipButton"));
        play.Do("click MainMenu nextPreviousWeapon true", "click MainMenu buyWeaponButton");
        // The next rifle is sold for gold: 10 gold drops to 2, so it costs 8.
        Assert.Equal((2, 1), (GameValues.gold, PlayerPrefs.GetInt("AssultRifle2")));
        play.Do("click MainMenu selectedWeaponType Sniper", "click MainMenu nextPreviousWeapon true", "click MainMenu buyWeaponButton");
        // The sniper costs more than the 2 gold left, so nothing is bought and cash is untouched.
        Assert.Equal((1500, 0), (GameValues.cash, PlayerPrefs.GetInt("Sniper1")));
        Assert.StartsWith("You dont have enough gold", Play.Text("popupText"));
    }

    [Fact]
    public void Prices_AreMetByAnEqualBalance()
    {
        using Play play = new Play(() => { PlayerPrefs.SetInt("Cash", 1500); PlayerPrefs.SetInt("Gold", 12); }).Menu();
        play.Do("click MainMenu openWeaponScreen Assult", "click MainMenu nextPreviousWeapon true", "click MainMenu buyWeaponButton");
        play.Do("click MainMenu selectedWeaponType Pistol", "click MainMenu nextPreviousWeapon true", "click MainMenu buyWeaponButton");
        // Balances equal to the prices, 1500 cash and 12 gold, still buy both weapons and leave 0
        // of each.
        Assert.Equal((0, 0, 1, 1), (GameValues.cash, GameValues.gold, PlayerPrefs.GetInt("AssultRifle1"), PlayerPrefs.GetInt("Pistol1")));
        Assert.Equal("Purchase Successfull.", Play.Text("popupText"));
    }

    [Fact]
    public void EquippingABoughtWeaponSavesTheChoice()
    {
        using Play play = new Play(() => PlayerPrefs.SetInt("AssultRifle1", 1)).Menu();
        play.Do("click MainMenu openWeaponScreen Assult", "click MainMenu nextPreviousWeapon true", "click EquipButton MainMenu.equipeWeapon");
        // The equipped choice is saved as the weapon's index within its type.
        Assert.Equal(1, PlayerPrefs.GetInt("AssultRifleSelected"));
        Assert.True(Play.Active("EquipedButton") && !Play.Active("EquipButton"));
    }

    [Fact]
    public void UpgradesFillBoxBarsUntilFullyUpgraded()
    {
        using Play play = new Play(() => PlayerPrefs.SetInt("Cash", 10000)).Menu();
        play.Do("click MainMenu openWeaponScreen Assult", "click UpgradeButton MainMenu.OpenUpgradeScreen");
        // Three box bars stand for three upgrade levels, the fourth is hidden, and none is filled
        // yet.
        Assert.Equal(new[] { true, true, true, false }, Enumerable.Range(0, 4).Select(i => Play.Active("Bar" + i)));
        Assert.False(Play.Active("Bar0Fill"));
        play.Do("click BuyUpgradeButton MainMenu.upgradeWeapon");
        // The first upgrade costs 500 (10000 - 9500), raises damage from 30 to 35 and prices the
        // next at 1000.
        Assert.Equal(("35", "1000", 9500), (Play.Text("DamageUpgradeText"), Play.Text("UpgradePriceText"), GameValues.cash));
        Assert.True(Play.Active("Bar0Fill") && !Play.Active("Bar1Fill"));
        play.Do("click BuyUpgradeButton MainMenu.upgradeWeapon", "click BuyUpgradeButton MainMenu.upgradeWeapon");
        // The three levels cost 500 + 1000 + 1500 = 3000, leaving 7000.
        Assert.Equal(("Fully Upgraded", 7000), (Play.Text("BuyUpgradeButtonText"), GameValues.cash));
        // Fully upgraded, the buy button is disabled and the upgrade button is hidden.
        Assert.Contains("BuyUpgradeButton is not interactable", play.Do("click BuyUpgradeButton MainMenu.upgradeWeapon"));
        Assert.False(Play.Active("UpgradeButton"));
        play.Do("click MainMenu selectedWeaponType Pistol");
        // A pistol that still has levels left resets the button text.
        Assert.Equal("Upgrade", Play.Text("BuyUpgradeButtonText"));
    }

    [Fact]
    public void GrenadesCost100UpToFive()
    {
        using Play play = new Play(() => PlayerPrefs.SetInt("GrenadesHave", 4)).Menu();
        play.Do("click MainMenu selectedWeaponType Grenade", "click MainMenu buyGrenade");
        // From 4 grenades, one buy costs 100 cash and reaches the cap of 5.
        Assert.Equal((5, 2900), (GameValues.NumberOfGrenades, GameValues.cash));
        Assert.EndsWith("You have: 5", Play.Text("GrenadeNumberText"));
        play.Do("click MainMenu buyGrenade");
        // At the cap the buy is refused and no cash is taken.
        Assert.Equal(("You can carry maximum 5 grenades.", 5, 2900), (Play.Text("popupText"), GameValues.NumberOfGrenades, GameValues.cash));
    }

    [Fact]
    public void SettingsChangeAndAreSaved()
    {
        using Play play = new Play().Menu();
        play.Do("click MainMenu ChangeQualitySliderValueBy 1", "click MainMenu ChangeSevsitivitySliderValueBy 0.3",
            "set AutoFireToggle false", "click SoundManager ChangeMusicVolumeBy 5", "click SoundManager ChangeSFXVolumeBy -10");
        // One step up from High is Very High, saved as level 4 and applied to QualitySettings.
        Assert.Equal(("Very High", 4, 4), (Play.Text("QualityText"), PlayerPrefs.GetInt("GameQuality"), QualitySettings.level));
        // Sensitivity is 0.5 + 0.3 = 0.8, and turning the toggle off saves AutoFire as 0 and
        // clears GameValues.autoFire.
        Assert.Equal((0.8f, 0, false), (PlayerPrefs.GetFloat("Sensitivity"), PlayerPrefs.GetInt("AutoFire"), GameValues.autoFire));
        // The music slider follows the saved music volume.
        Assert.Equal((-5f, -10f, -5f), (PlayerPrefs.GetFloat("MusicVolume"), PlayerPrefs.GetFloat("SfxVolume"), Play.Get<Slider>("MusicSlider").value));
        // The SFX change also reaches the mixer's exposed SFXVolume parameter.
        Play.Get<SoundManager>("SoundManager").MasterAudioMixer.GetFloat("SFXVolume", out float effects);
        Assert.Equal(-10, effects);
    }

    [Fact]
    public void ACompletedAchievementPaysOnce()
    {
        using Play play = new Play(() => PlayerPrefs.SetInt("TotalCashSpend", 1000)).Menu();
        // A saved spend of 1000 completes the second achievement before the menu opens, while the
        // first shows 0%.
        Assert.True(Play.Active("AchievementScreen"));
        Assert.Equal(("0%", "Claim"), (Play.Text("Achievement0.ProgressPercentage"), Play.Text("Achievement1.ProgressPercentage")));
        Assert.Contains("Sound: AchievementUnlocked", play.Do("click Achievement1 CollectReward"));
        // Claiming pays 2 gold, 10 + 2 = 12, and marks the achievement Completed.
        Assert.Equal((12, "Completed"), (GameValues.gold, Play.Text("Achievement1.ProgressPercentage")));
        Assert.Contains("Achievement1 is not interactable", play.Do("click Achievement1 CollectReward"));
        play.Again().Menu();
        // After a restart on the kept prefs, the reward is not paid again and stays Completed.
        Assert.Equal((12, "Completed"), (GameValues.gold, Play.Text("Achievement1.ProgressPercentage")));
    }

    [Fact]
    public void EnergyComesBackEveryFiveMinutesAndRefillsForCash()
    {
        using Play play = new Play(() => { PlayerPrefs.SetInt("energy", 2); PlayerPrefs.SetInt("Cash", 300); PlayerPrefs.SetString("LateTimeRewarded", DateTime.Now.AddMinutes(-6).ToString()); }).Menu();
        play.Do("click MainMenu loadMission 0", "wait 0.1");
        // Energy 3 is below the 5 a mission costs, so the energy popup opens instead of the
        // loading screen.
        Assert.True(Play.Active("energyTimePopup") && !Play.Active("loadingScreen"));
        Assert.Equal(("3", 3), (Play.Text("energyTexts0"), GameValues.energy));
        // Less than five minutes remain until the next energy.
        Assert.StartsWith("Next Energy in  04 : 5", Play.Text("energyTimeText"));
        play.Do("click energyTimePopup buyEnergy");
        // A refill costs exactly 300 cash, 300 - 300 = 0, fills energy to 5, and hides the buy
        // button.
        Assert.Equal((5, 0, "Your Energy is full now."), (GameValues.energy, GameValues.cash, Play.Text("popupText")));
        Assert.StartsWith("Your Energy is full", Play.Text("energyTimeText"));
        Assert.False(Play.Active("buyButton"));
    }

    [Fact]
    public void EnergyRefill_NeedsThe300Cash()
    {
        using Play play = new Play(() => { PlayerPrefs.SetInt("energy", 2); PlayerPrefs.SetInt("Cash", 299); }).Menu();
        play.Do("click MainMenu loadMission 0", "click energyTimePopup buyEnergy");
        // One cash short of 300, the refill is refused and nothing changes.
        Assert.Equal((2, 299, "You do not have enough cash to refill energy."), (GameValues.energy, GameValues.cash, Play.Text("popupText")));
    }

    [Fact]
    public void PopupToastAndTapEffect()
    {
        using Play play = new Play().Menu();
        Assert.Contains("Sound: Popup", play.Do("click MainMenu showPopup Hello"));
        Assert.True(Play.Active("popup"));
        play.Do("click MainMenu showToast Saved", "click MainMenu showButtonEffect");
        Assert.True(Play.Active("ToastPanel") && Play.Text("Toast") == "Saved");
        Assert.True(Play.Active("ButtonClickEffect"));
        // The tap effect sits at z = -5 and is gone within half a second.
        Assert.Equal(-5, Play.Find("ButtonClickEffect").transform.position.z);
        play.Do("wait 0.5");
        Assert.False(Play.Active("ButtonClickEffect"));
    }

    [Fact]
    public void TutorialWelcomesUntilDoneAndFreezesForTheMissionTutorial()
    {
        using Play play = new Play().Menu();
        play.Do("wait 1.5");
        Assert.True(Play.Active("WelcomeScreen"));
        play.Do("click Tutorial StartTutorialCompleted", "click Tutorial FirstMissionTutorial");
        // The mission tutorial stops time with timeScale 0 until it is completed.
        Assert.True(Time.timeScale == 0 && Play.Active("GamePlayTutorialScreen"));
        play.Do("click Tutorial MissionTutorialCompleted");
        Assert.Equal((1f, 1), (Time.timeScale, PlayerPrefs.GetInt("FirstMission")));
        // FirstMission is saved as 1, so a second run shows no welcome screen even after two
        // seconds.
        play.Again().Menu().Do("wait 2");
        Assert.False(Play.Active("WelcomeScreen"));
    }

    [Fact]
    public void BackKeyQuitsAndKeepsThePrefs()
    {
        using Play play = new Play().Menu();
        Assert.Contains("Application quit", play.Do("key Escape"));
        // Quitting leaves the prefs file on disk with WhatToLoad set to Menu.
        Assert.Contains("\"WhatToLoad\":\"Menu\"", File.ReadAllText(play.Prefs));
    }
}
