/*
 * Runs the game's main menu: it keeps the cash, gold and energy displays and the settings controls
 * in step with GameValues, counts and shows story missions, checks the equipped weapon against a
 * mission's requirements before loading a level, and drives the weapon shop for browsing, buying,
 * equipping and upgrading. Awake counts missions first, then fills the story mission details that
 * read that count, then links or creates the persistent Ads object and loads saved values. The
 * shop methods share SelectedWeaponType and currentWeaponIndex, which choose the array and the
 * weapon they act on. CheckForWeaponUpgradeRequired leaves its result in weaponRequirementsMet,
 * and loadGameLevel reads it. Chosen weapons, ownership, the mission to load and the return screen
 * are stored in PlayerPrefs, and a level loads in the background until startLoadedScene lets it
 * activate.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using System;

/// <summary>
/// Unity component for the menu scene. Unity calls Awake, OnEnable and OnDisable on it, and the
/// public methods take UI values such as Slider, Toggle, strings and indexes as parameters.
/// </summary>
public class mainmenu : MonoBehaviour
{
	[Header("Settings...")]

	public Slider QualitySlider;
	/// <summary>
	/// Awake sets this from GameValues.Sensitivity, and ChangeSevsitivitySliderValueBy adds to its
	/// value directly.
	/// </summary>
	public Slider SensitivitySlider;
	/// <summary>
	/// Shows the QualitySettings.names entry at the slider's integer value, so the quality slider's
	/// range must stay within the project's quality levels.
	/// </summary>
	public Text QualityText;
	public Toggle AutoFireToggle;

	[Space(12)]
	[Header("Other")]

	public GameObject popup;
	public Text popupText;
	public Text Toast;
	/// <summary>
	/// loadAsync shows this once the background load is ready to activate; startLoadedScene is what
	/// lets the scene switch.
	/// </summary>
	public GameObject GameStartButton;
	public GameObject GameStartButtonInGameModes;
	public GameObject WeaponUpgradePopup;
	/// <summary>
	/// Shows the energy cost of the current story mission, which is the same value that
	/// loadGameLevel deducts.
	/// </summary>
	public Text GameStartEnergyText;
	/// <summary>
	/// Filled from the async load progress, then set to 1 once loading stops at the activation
	/// point.
	/// </summary>
	public Image SceneLoadingBar;
	public SoundManager _soundManager;
	/// <summary>
	/// showButtonEffect moves this object and turns it on only while it is inactive, so an effect
	/// already playing is not restarted.
	/// </summary>
	public GameObject ButtonClickEffect;
	public Camera VfxCamera;
	public GameObject loadingScreen;
	public GameObject energyTimePopup;
	public GameObject levelSelectionScreen;
	public GameObject detailPanel;
	/// <summary>
	/// Prefab for the Ads object. Awake creates it only when no object tagged "Ads" exists yet.
	/// </summary>
	public GameObject ads;
	public Image LoadingScreenMissionType;

	[Space(12)]
	[Header("Weapons")]
	public weaponDetails[] AssultRiflesWeapons;
	public weaponDetails[] PistolWeapons;
	public weaponDetails[] SniperWeapons;
	public GameObject GrenadeObject;
	public Text buyButtonPriceText;
	public Image buyButtonCurrencyImage;
	/// <summary>
	/// Index 0 is shown for cash prices and index 1 for gold prices, chosen by each weapon's
	/// isGoldPurchase.
	/// </summary>
	public Sprite[] CurrencySprites;
	public GameObject EquipButton;
	public GameObject EquipedButton;
	public GameObject BuyButton;
	public Button UpgradeButton;
	public Text GunNameText;
	public Text GrenadeNumberText;
	public Text OverallWeaponText;
	public Text DamageText;
	public Text RangeText;
	public Text ClipSizeText;
	public Text ReloadTimeText;
	public Text ZoomText;
	/// <summary>
	/// Index 0 is the unselected look and index 1 the selected look for WeaponSelectionButtons.
	/// </summary>
	public Sprite[] SelectedWeaponButtonSprites;
	/// <summary>
	/// By position: 0 assault rifle, 1 pistol, 2 sniper, 3 grenade, as loadWeaponDetails highlights
	/// them.
	/// </summary>
	public Image[] WeaponSelectionButtons;
	public GameObject weaponDetailScreen;

	[Space(12)]
	[Header("Weapons Upgrade")]

	public Text CurrentUpgradeText;
	public Text NewUpgradeText;
	public Text TotalUpgradeText;
	public Text DamageUpgradeText;
	public Text RangeUpgradeText;
	public Text ClipSizeUpgradeText;
	public Text ReloadTimeUpgradeText;
	public Text ZoomUpgradeText;
	public Text UpgradePriceText;
	/// <summary>
	/// Fill is newUpgradeValue / totalUpgradeValue, so it runs ahead of the yellow bar by the next
	/// upgrade's gain.
	/// </summary>
	public Image UpgradeProgressBarGreen;
	/// <summary>
	/// Fill is currentUpgradeValue / totalUpgradeValue; for example, 4 of 10 fills 0.4.
	/// </summary>
	public Image UpgradeProgressBarYellow;
	public Image UpgradeCurrencyImage;
	/// <summary>
	/// Gets the weapon's upgradeLevel and the highest level index (TotalUpdates - 1) from
	/// loadUpgradeValues.
	/// </summary>
	public BoxBar _boxBar;
	public Button BuyUpgradeButton;

	[Space(12)]
	[Header("Updating UI")]

	public Text[] cashTexts;
	public Text[] goldTexts;
	public Text[] energyTexts;
	/// <summary>
	/// Each child must carry an Achievements component, because updateAchievements reads it from
	/// every child it visits.
	/// </summary>
	public Transform AchievementsObject;

	[Space(12)]
	[Header("Missions")]

	public Mission[] StoryMissions;
	public Mission[] ContractMissions;
	public Mission[] PistolMissions;
	public Mission[] SniperMissions;
	public Text StoryMissionsText;
	public Text PistolMissionText;
	public Text SniperMissionsText;
	public Image MissionTypeImage;
	public Text MissionDetails;
	public Text MissionRewardCash;
	public Text MissionRewardGold;
	public Text MissionRewardXP;
	public Sprite[] MissionTypeSprites;
	public Image OverallProgress;
	public Text overallProgressText;
	/// <summary>
	/// unselectGameTypeButtons marks the chosen button by scaling it to 1.5 and resets every other
	/// button to 1.
	/// </summary>
	public Image[] GameTypeButtons;
	public Sprite[] GameModeButtonSprites;

	public Texture[] LevelTextures;
	public RawImage GameModesBackground;
	public Text WeaponUpgradeDamageRequired;
	public Text WeaponUpgradeClipSizeRequired;
	public Text WeaponUpgradeRangeRequired;
	public Text UpgradeRequiredText;
	/// <summary>
	/// Parallel to StoryMissions: icon i stands for story mission i, so this array must be at least
	/// as long.
	/// </summary>
	public Image[] MissionIcons;
	public Sprite MissionLocked;
	public Sprite MissionUnlocked;
	public Sprite MissionPlayed;


	/// <summary>
	/// Holds "Assult", "Pistol", "Sniper" or "Grenade". The shop methods compare it by exact
	/// string, so any other value makes them do nothing.
	/// </summary>
	private string SelectedWeaponType;
	/// <summary>
	/// Number of story missions with isLocked == 1, recounted by UpdateMissionDetails; the newest
	/// open mission is at index openStoryMissions - 1.
	/// </summary>
	private int openStoryMissions;
	private int noam;
	private int nopm;
	private int nosim;
	private int com;
	/// <summary>
	/// Last mission type passed to UpdateMissionValues, also saved under "GameTypeLoad".
	/// </summary>
	private string MissionTypeToLoad;
	/// <summary>
	/// Set in Awake; every ad method forwards to it, so those methods need Awake to have run first.
	/// </summary>
	private Ads _ads;
	/// <summary>
	/// Set only by the "Story" branch of UpdateMissionValues and compared with GameValues.energy in
	/// loadGameLevel.
	/// </summary>
	private int energyToTake;
	private int leveltoload;
	/// <summary>
	/// Index into the array chosen by SelectedWeaponType. It wraps in nextPreviousWeapon and is
	/// used by buy, equip and upgrade.
	/// </summary>
	private int currentWeaponIndex;

	public GameObject AchievementScreen;
	/// <summary>
	/// Starts true, so a level can load before any requirement check has run.
	/// </summary>
	private bool weaponRequirementsMet = true;

	/// <summary>
	/// Set by loadAsync. startLoadedScene reads it, so it may only be called after a load has
	/// started.
	/// </summary>
	private AsyncOperation operation;

	/// <summary>
	/// true also hides the banner at once; false only clears the flag and does not show the banner
	/// again.
	/// </summary>
	public void updateAdPurchased(bool check)
	{
		_ads.DontShowAds = check;
		if (check)
		{
			_ads.hideBanner();
		}
	}

	public void showVideoAd()
	{
		_ads.showVideoAd();
	}

	public void showRewardedAd()
	{
		_ads.showRewardedAd();
	}

	public void showBanner()
	{
		_ads.showBanner();
	}

	public void hideBanner()
	{
		_ads.hideBanner();
	}
	/// <summary>
	/// Every open story mission is shown as played. The highest open index is then shown as
	/// unlocked, meaning the next one to play.
	/// </summary>
	public void UpdateMissionImages()
	{
		// Starts at 0, so when no mission is open the check after the loop fails and no icon is
		// changed.
		int index = 0;
		for (int i = 0; i < StoryMissions.Length; i++)
		{
			if (StoryMissions[i].isLocked == 1)
			{
				MissionIcons[i].sprite = MissionPlayed;
				MissionIcons[i].GetComponent<Button>().interactable = true;
				// Ends as the highest open index. For example, with missions 0 to 2 open, 0 and 1
				// keep the played sprite and 2 is switched to unlocked below.
				index = i;
			}
		}
		if (StoryMissions[index].isLocked == 1)
		{
			MissionIcons[index].sprite = MissionUnlocked;
			MissionIcons[index].GetComponent<Button>().interactable = true;
		}
	}

	public void showButtonEffect()
	{
		if (!ButtonClickEffect.activeSelf)
		{
			// Needs at least one active touch, because it reads the first touch's screen position;
			// z is -5 for the camera conversion.
			Vector3 v = VfxCamera.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, -5));
			// Only x and y are taken from the converted point, and z is forced back to -5 so the
			// effect sits at a fixed depth.
			ButtonClickEffect.transform.position = new Vector3(v.x, v.y, -5);
			ButtonClickEffect.SetActive(true);
		}
	}

	/// <summary>
	/// Calls LoadWeaponValues on every weapon in all three arrays, so stats read after this, such
	/// as in CheckForWeaponUpgradeRequired, come after that refresh.
	/// </summary>
	public void LoadWeaponUpgradeValues()
	{
		for (int i = 0; i < AssultRiflesWeapons.Length; i++)
		{
			AssultRiflesWeapons[i].LoadWeaponValues();
		}
		for (int i = 0; i < SniperWeapons.Length; i++)
		{
			SniperWeapons[i].LoadWeaponValues();
		}
		for (int i = 0; i < PistolWeapons.Length; i++)
		{
			PistolWeapons[i].LoadWeaponValues();
		}
	}

	/// <summary>
	/// Compares the equipped weapon's stats, truncated to int, with the mission's required values
	/// and paints each unmet row red. weaponRequirementsMet is reset to true at the start of each
	/// matching branch and ends false if any requirement fails. Contract missions are checked
	/// against the equipped assault rifle, the same as Story.
	/// </summary>
	public void CheckForWeaponUpgradeRequired(string missiontype, int missionindex)
	{
		// If missiontype matches none of the four branches, nothing is checked and
		// weaponRequirementsMet keeps its value from the previous call.
		int weaponIndex = 0;
		int damage = 0;
		int range = 0;
		int ClipSize = 0;
		if (missiontype == "Story")
		{
			// Falls back to 0 when the key has never been saved, so the first rifle is checked
			// until another is equipped.
			weaponIndex = PlayerPrefs.GetInt("AssultRifleSelected");
			// The int cast truncates. For example, a damage of 24.9 becomes 24 and fails a
			// requirement of 25.
			damage = (int)AssultRiflesWeapons[weaponIndex].Damage;
			range = (int)AssultRiflesWeapons[weaponIndex].Range;
			ClipSize = (int)AssultRiflesWeapons[weaponIndex].ClipSize;
			weaponRequirementsMet = true;
			WeaponUpgradeDamageRequired.text = StoryMissions[missionindex].WeaponDamageRequired.ToString();
			WeaponUpgradeClipSizeRequired.text = StoryMissions[missionindex].WeaponClipSizeRequired.ToString();
			WeaponUpgradeRangeRequired.text = StoryMissions[missionindex].WeaponRangeRequired.ToString();
			if (StoryMissions[missionindex].WeaponDamageRequired > damage)
			{
				// The chained assignment paints both the row and the shared header red. The header
				// goes back to white only at the end, when every row passes.
				WeaponUpgradeDamageRequired.color = UpgradeRequiredText.color = Color.red;
				weaponRequirementsMet = false;
			}
			else
			{
				WeaponUpgradeDamageRequired.color = Color.white;
			}
			if (StoryMissions[missionindex].WeaponRangeRequired > range)
			{
				WeaponUpgradeRangeRequired.color = UpgradeRequiredText.color = Color.red;
				weaponRequirementsMet = false;
			}
			else
			{
				WeaponUpgradeRangeRequired.color = Color.white;
			}
			if (StoryMissions[missionindex].WeaponClipSizeRequired > ClipSize)
			{
				WeaponUpgradeClipSizeRequired.color = UpgradeRequiredText.color = Color.red;
				weaponRequirementsMet = false;
			}
			else
			{
				WeaponUpgradeClipSizeRequired.color = Color.white;
			}
		}
		if (missiontype == "Pistol")
		{
			weaponIndex = PlayerPrefs.GetInt("PistolSelected");
			damage = (int)PistolWeapons[weaponIndex].Damage;
			range = (int)PistolWeapons[weaponIndex].Range;
			ClipSize = (int)PistolWeapons[weaponIndex].ClipSize;
			weaponRequirementsMet = true;
			WeaponUpgradeDamageRequired.text = PistolMissions[missionindex].WeaponDamageRequired.ToString();
			WeaponUpgradeClipSizeRequired.text = PistolMissions[missionindex].WeaponClipSizeRequired.ToString();
			WeaponUpgradeRangeRequired.text = PistolMissions[missionindex].WeaponRangeRequired.ToString();
			if (PistolMissions[missionindex].WeaponDamageRequired > damage)
			{
				WeaponUpgradeDamageRequired.color = UpgradeRequiredText.color = Color.red;
				weaponRequirementsMet = false;
			}
			else
			{
				WeaponUpgradeDamageRequired.color = Color.white;
			}
			if (PistolMissions[missionindex].WeaponRangeRequired > range)
			{
				WeaponUpgradeRangeRequired.color = UpgradeRequiredText.color = Color.red;
				weaponRequirementsMet = false;
			}
			else
			{
				WeaponUpgradeRangeRequired.color = Color.white;
			}
			if (PistolMissions[missionindex].WeaponClipSizeRequired > ClipSize)
			{
				WeaponUpgradeClipSizeRequired.color = UpgradeRequiredText.color = Color.red;
				weaponRequirementsMet = false;
			}
			else
			{
				WeaponUpgradeClipSizeRequired.color = Color.white;
			}
		}
		if (missiontype == "Sniper")
		{
			weaponIndex = PlayerPrefs.GetInt("SniperSelected");
			damage = (int)SniperWeapons[weaponIndex].Damage;
			range = (int)SniperWeapons[weaponIndex].Range;
			ClipSize = (int)SniperWeapons[weaponIndex].ClipSize;
			weaponRequirementsMet = true;
			WeaponUpgradeDamageRequired.text = SniperMissions[missionindex].WeaponDamageRequired.ToString();
			WeaponUpgradeClipSizeRequired.text = SniperMissions[missionindex].WeaponClipSizeRequired.ToString();
			WeaponUpgradeRangeRequired.text = SniperMissions[missionindex].WeaponRangeRequired.ToString();
			if (SniperMissions[missionindex].WeaponDamageRequired > damage)
			{
				WeaponUpgradeDamageRequired.color = UpgradeRequiredText.color = Color.red;
				weaponRequirementsMet = false;
			}
			else
			{
				WeaponUpgradeDamageRequired.color = Color.white;
			}
			if (SniperMissions[missionindex].WeaponRangeRequired > range)
			{
				WeaponUpgradeRangeRequired.color = UpgradeRequiredText.color = Color.red;
				weaponRequirementsMet = false;
			}
			else
			{
				WeaponUpgradeRangeRequired.color = Color.white;
			}
			if (SniperMissions[missionindex].WeaponClipSizeRequired > ClipSize)
			{
				WeaponUpgradeClipSizeRequired.color = UpgradeRequiredText.color = Color.red;
				weaponRequirementsMet = false;
			}
			else
			{
				WeaponUpgradeClipSizeRequired.color = Color.white;
			}
		}
		if (missiontype == "Contract")
		{
			weaponIndex = PlayerPrefs.GetInt("AssultRifleSelected");
			damage = (int)AssultRiflesWeapons[weaponIndex].Damage;
			range = (int)AssultRiflesWeapons[weaponIndex].Range;
			ClipSize = (int)AssultRiflesWeapons[weaponIndex].ClipSize;
			weaponRequirementsMet = true;
			WeaponUpgradeDamageRequired.text = ContractMissions[missionindex].WeaponDamageRequired.ToString();
			WeaponUpgradeClipSizeRequired.text = ContractMissions[missionindex].WeaponClipSizeRequired.ToString();
			WeaponUpgradeRangeRequired.text = ContractMissions[missionindex].WeaponRangeRequired.ToString();
			if (ContractMissions[missionindex].WeaponDamageRequired > damage)
			{
				WeaponUpgradeDamageRequired.color = UpgradeRequiredText.color = Color.red;
				weaponRequirementsMet = false;
			}
			else
			{
				WeaponUpgradeDamageRequired.color = Color.white;
			}
			if (ContractMissions[missionindex].WeaponRangeRequired > range)
			{
				WeaponUpgradeRangeRequired.color = UpgradeRequiredText.color = Color.red;
				weaponRequirementsMet = false;
			}
			else
			{
				WeaponUpgradeRangeRequired.color = Color.white;
			}
			if (ContractMissions[missionindex].WeaponClipSizeRequired > ClipSize)
			{
				WeaponUpgradeClipSizeRequired.color = UpgradeRequiredText.color = Color.red;
				weaponRequirementsMet = false;
			}
			else
			{
				WeaponUpgradeClipSizeRequired.color = Color.white;
			}
		}
		// weaponRequirementsMet is false here if any row in the matched branch failed, so the
		// header keeps the red from that row.
		if (weaponRequirementsMet)
		{
			UpgradeRequiredText.color = Color.white;
		}
	}

	private void OnEnable()
	{
		// Runs again every time the menu object is enabled, after Awake on the first enable, so
		// weapon stats are reloaded on each return to the menu.
		LoadWeaponUpgradeValues();
	}

	private void OnDisable()
	{
		PlayerPrefs.SetString("WhatToLoad", "Menu");
	}
	/// <summary>
	/// The mission is chosen as the last open story entry (openStoryMissions - 1). If
	/// openStoryMissions is 0, that index is -1 and the array access throws. Only "Story" fills in
	/// rewards and energy; other types only store the type name.
	/// </summary>
	public void UpdateMissionValues(string missionType)
	{
		// The type is kept in a field and also saved under "GameTypeLoad", which is written to
		// disk by the Save at the end.
		MissionTypeToLoad = missionType;
		PlayerPrefs.SetString("GameTypeLoad", MissionTypeToLoad);
		// Icons are refreshed first, whatever the mission type.
		UpdateMissionImages();
		if (missionType == "Story")
		{
			MissionRewardCash.text = StoryMissions[openStoryMissions - 1].CashReward.ToString();
			MissionRewardGold.text = StoryMissions[openStoryMissions - 1].GoldReward.ToString();
			MissionRewardXP.text = StoryMissions[openStoryMissions - 1].XP_Reward.ToString();
			// Saves the newest open mission's index. loadMission later overwrites it when another
			// mission is picked.
			PlayerPrefs.SetInt("missiontoload", openStoryMissions - 1);
			GameStartEnergyText.text = StoryMissions[openStoryMissions - 1].takeEnergy.ToString();
			energyToTake = StoryMissions[openStoryMissions - 1].takeEnergy;
			leveltoload = StoryMissions[openStoryMissions - 1].gameSceneIndex;
			// Highlights game-type button 0 for Story.
			unselectGameTypeButtons(0);
			// Runs the requirement check for the newest story mission, so weaponRequirementsMet is
			// ready before loadGameLevel.
			CheckForWeaponUpgradeRequired(missionType, openStoryMissions - 1);
		}
		PlayerPrefs.Save();
	}

	/// <summary>
	/// weaponRequirementsMet holds the last weapon-requirement result. Energy shortage takes
	/// priority: if energy is too low, the energy popup shows whether or not the weapon passes. The
	/// upgrade popup shows only when energy is enough but the weapon falls short.
	/// </summary>
	public void loadGameLevel()
	{
		// Example: energy 10 and cost 12 with the weapon passing goes to the energy popup; energy
		// 12 and cost 12 passes, because the check is <=.
		if (energyToTake <= GameValues.energy && weaponRequirementsMet)
		{
			loadingScreen.SetActive(true);
			levelSelectionScreen.SetActive(false);
			detailPanel.SetActive(false);
			// Energy is taken before the scene starts loading, and nothing in this method gives it
			// back.
			GameValues.AddEnergy(-energyToTake);
			// Saves the current local time as a string in the current culture's format under
			// "LateTimeRewarded".
			PlayerPrefs.SetString("LateTimeRewarded", System.DateTime.Now.ToString());
			_soundManager.PlayLoadingMission();
			print(leveltoload);
			// Loads build index 2 in the background; the scene activates only when
			// startLoadedScene runs.
			StartCoroutine(loadAsync(2));
			showButtonEffect();
			// Clears "isRestart" and saves, so the next scene sees a fresh start.
			PlayerPrefs.SetInt("isRestart", 0);
			PlayerPrefs.Save();
			_ads.hideBanner();
		}
		else if (weaponRequirementsMet && energyToTake > GameValues.energy)
		{
			energyTimePopup.SetActive(true);
		}
		else if (!weaponRequirementsMet && energyToTake <= GameValues.energy)
		{
			WeaponUpgradePopup.SetActive(true);
		}
		else if (!weaponRequirementsMet && energyToTake > GameValues.energy)
		{
			energyTimePopup.SetActive(true);
		}
	}

	/// <summary>
	/// Counts story missions with isLocked == 1 after refreshing each one's lock state. Across this
	/// class, isLocked == 1 is handled as the mission being open or played. openStoryMissions feeds
	/// UpdateMissionValues, which reads StoryMissions[openStoryMissions - 1], so at least one story
	/// mission must count here.
	/// </summary>
	public void UpdateMissionDetails()
	{
		// The counters restart from zero on each call, so the repeated call in Awake does not add
		// up.
		openStoryMissions = 0;
		noam = 0;
		nopm = 0;
		nosim = 0;
		for (int i = 0; i < StoryMissions.Length; i++)
		{
			// Each mission refreshes its lock state before isLocked is read.
			StoryMissions[i].updateLock();
			if (StoryMissions[i].isLocked == 1)
			{
				openStoryMissions++;
			}
		}
		Debug.Log("nosm is " + openStoryMissions);
		// Shows open missions over the total, for example "4/7".
		StoryMissionsText.text = openStoryMissions.ToString() + "/" + StoryMissions.Length.ToString();
		print(openStoryMissions.ToString() + "/" + (StoryMissions.Length - 1).ToString());
		// The bar fills to the open share, for example 4 / 7 = 0.571.
		OverallProgress.fillAmount = (float)openStoryMissions / StoryMissions.Length;
		// The percentage is truncated, not rounded: 4 of 7 gives 57.14, shown as 57%.
		overallProgressText.text = (((int)((float)openStoryMissions / StoryMissions.Length * 100)).ToString() + "%");
	}

	/// <summary>
	/// Always starts from index 0, not from the saved selection as setWeaponType does.
	/// </summary>
	public void selectedWeaponType(string weaponType)//used for weapon detail screen, called from editor
	{
		SelectedWeaponType = weaponType;
		currentWeaponIndex = 0;
		loadWeaponDetails(weaponType, currentWeaponIndex);
	}

	/// <summary>
	/// Cash, gold and energy are all read from GameValues, so call this after any change to them.
	/// </summary>
	public void updateUIs()//updathes all cash, gold and energy texts
	{
		for (int i = 0; i < cashTexts.Length; i++)
		{
			cashTexts[i].text = GameValues.cash.ToString();
			goldTexts[i].text = GameValues.gold.ToString();
			energyTexts[i].text = GameValues.energy.ToString();
		}
	}

	public void nextPreviousWeapon(bool isNext)//called from buttons in editor, update current weapon index and show its details
	{
		// Next wraps to the first weapon. For example, with 3 rifles at index 2, it goes to 0.
		if (isNext)
		{
			if (SelectedWeaponType == "Assult")
			{
				if (currentWeaponIndex + 1 < AssultRiflesWeapons.Length)
				{
					currentWeaponIndex++;
				}
				else
				{
					currentWeaponIndex = 0;
				}
				loadWeaponDetails(SelectedWeaponType, currentWeaponIndex);
				AssultRiflesWeapons[currentWeaponIndex].LoadWeaponValues();
				// After the stats reload, the upgrade button is hidden when the weapon reports no
				// upgrade available.
				if (!AssultRiflesWeapons[currentWeaponIndex].isUpgradeAvailable)
				{
					UpgradeButton.gameObject.SetActive(false);
				}
			}
			if (SelectedWeaponType == "Pistol")
			{
				if (currentWeaponIndex + 1 < PistolWeapons.Length)
				{
					currentWeaponIndex++;
				}
				else
				{
					currentWeaponIndex = 0;
				}
				loadWeaponDetails(SelectedWeaponType, currentWeaponIndex);
				PistolWeapons[currentWeaponIndex].LoadWeaponValues();
				if (!PistolWeapons[currentWeaponIndex].isUpgradeAvailable)
				{
					UpgradeButton.gameObject.SetActive(false);
				}
			}
			if (SelectedWeaponType == "Sniper")
			{
				if (currentWeaponIndex + 1 < SniperWeapons.Length)
				{
					currentWeaponIndex++;
				}
				else
				{
					currentWeaponIndex = 0;
				}
				loadWeaponDetails(SelectedWeaponType, currentWeaponIndex);
				SniperWeapons[currentWeaponIndex].LoadWeaponValues();
				if (!SniperWeapons[currentWeaponIndex].isUpgradeAvailable)
				{
					UpgradeButton.gameObject.SetActive(false);
				}
			}
		}
		else // for previous button
		{
			if (SelectedWeaponType == "Assult")
			{
				if (currentWeaponIndex - 1 >= 0)
				{
					currentWeaponIndex--;
				}
				else
				{
					currentWeaponIndex = AssultRiflesWeapons.Length - 1;
				}
				loadWeaponDetails(SelectedWeaponType, currentWeaponIndex);
			}
			if (SelectedWeaponType == "Pistol")
			{
				if (currentWeaponIndex - 1 >= 0)
				{
					currentWeaponIndex--;
				}
				else
				{
					currentWeaponIndex = PistolWeapons.Length - 1;
				}
				loadWeaponDetails(SelectedWeaponType, currentWeaponIndex);
			}
			if (SelectedWeaponType == "Sniper")
			{
				if (currentWeaponIndex - 1 >= 0)
				{
					currentWeaponIndex--;
				}
				else
				{
					currentWeaponIndex = SniperWeapons.Length - 1;
				}
				loadWeaponDetails(SelectedWeaponType, currentWeaponIndex);
			}
		}
	}

	//load upgrade values which is container in weaponDetails script
	public void loadUpgradeValues(weaponDetails[] weapons, int weaponIndex)
	{
		// Fills the upgrade screen from one weapon's values; the stat rows show the weapon's
		// current values.
		CurrentUpgradeText.text = weapons[weaponIndex].currentUpgradeValue.ToString();
		TotalUpgradeText.text = weapons[weaponIndex].currentUpgradeValue.ToString() + "/" + weapons[weaponIndex].totalUpgradeValue.ToString();
		// Shows the gain of the next upgrade. For example, new 6 and current 4 gives "2+".
		NewUpgradeText.text = (weapons[weaponIndex].newUpgradeValue - weapons[weaponIndex].currentUpgradeValue).ToString() + "+";

		DamageUpgradeText.text = weapons[weaponIndex].Damage.ToString();
		RangeUpgradeText.text = weapons[weaponIndex].Range.ToString();
		ClipSizeUpgradeText.text = weapons[weaponIndex].ClipSize.ToString();
		ReloadTimeUpgradeText.text = weapons[weaponIndex].FireRate.ToString();
		ZoomUpgradeText.text = weapons[weaponIndex].MaximumZoom.ToString();
		UpgradePriceText.text = weapons[weaponIndex].upgradePrice.ToString();
		UpgradeProgressBarGreen.fillAmount = (float)weapons[weaponIndex].newUpgradeValue / weapons[weaponIndex].totalUpgradeValue;
		UpgradeProgressBarYellow.fillAmount = (float)weapons[weaponIndex].currentUpgradeValue / weapons[weaponIndex].totalUpgradeValue;
		if (weapons[weaponIndex].isGoldPurchase)
		{
			UpgradeCurrencyImage.sprite = CurrencySprites[1];
		}
		else
		{
			UpgradeCurrencyImage.sprite = CurrencySprites[0];
		}
		// The second argument is the highest level index, the same bound that setValues uses to
		// decide "Fully Upgraded".
		_boxBar.ActivateBars(weapons[weaponIndex].upgradeLevel, weapons[weaponIndex].TotalUpdates - 1);

	}

	/// <summary>
	/// The balance must be at least the price. For example, 500 gold pays a 500 upgrade.
	/// </summary>
	public void upgradeWeaponType(weaponDetails[] weapons, int weaponIndex)
	{
		// The weapon's isGoldPurchase chooses whether gold or cash pays, and the other currency is
		// never touched.
		if (weapons[weaponIndex].isGoldPurchase)
		{
			if (GameValues.gold >= weapons[weaponIndex].upgradePrice)
			{
				// The price is taken before upgradeWeapon runs. Then the totals and the upgrade
				// screen are redrawn from the new values.
				GameValues.AddGold(-weapons[weaponIndex].upgradePrice);
				weapons[weaponIndex].upgradeWeapon();
				_soundManager.PlayBuyWeapon();
				updateUIs();
				loadUpgradeValues(weapons, weaponIndex);
				showButtonEffect();
				// Buying is turned off once the next upgrade gives no gain or the weapon reports
				// no upgrade available.
				if (weapons[weaponIndex].newUpgradeValue - weapons[weaponIndex].currentUpgradeValue == 0 || !weapons[weaponIndex].isUpgradeAvailable)
				{
					BuyUpgradeButton.interactable = false;
					BuyUpgradeButton.transform.GetChild(0).GetComponent<Text>().text = "Fully Upgraded";
					UpgradeButton.gameObject.SetActive(false);
				}
			}
			else
			{
				showPopup("You dont have enough gold to buy this upgrade, play missions earn more gold.");
			}
		}
		else
		{
			if (GameValues.cash >= weapons[weaponIndex].upgradePrice)
			{
				GameValues.AddCash(-weapons[weaponIndex].upgradePrice);
				weapons[weaponIndex].upgradeWeapon();
				_soundManager.PlayBuyWeapon();
				updateUIs();
				loadUpgradeValues(weapons, weaponIndex);
				showButtonEffect();
				if (weapons[weaponIndex].newUpgradeValue - weapons[weaponIndex].currentUpgradeValue == 0 || !weapons[weaponIndex].isUpgradeAvailable)
				{
					BuyUpgradeButton.interactable = false;
					BuyUpgradeButton.transform.GetChild(0).GetComponent<Text>().text = "Fully Upgraded";
					UpgradeButton.gameObject.SetActive(false);
				}
			}
			else
			{
				showPopup("You dont have enough cash to buy this upgrade, play missions or watch rewarded video to earn more cash.");
			}
		}
	}
	/// <summary>
	/// Dispatches on SelectedWeaponType; "Grenade" and unknown types do nothing.
	/// </summary>
	public void upgradeWeapon()//upgrades weapon based on its type and index
	{

		if (SelectedWeaponType == "Assult")
		{
			upgradeWeaponType(AssultRiflesWeapons, currentWeaponIndex);

		}
		if (SelectedWeaponType == "Pistol")
		{
			upgradeWeaponType(PistolWeapons, currentWeaponIndex);
		}
		if (SelectedWeaponType == "Sniper")
		{
			upgradeWeaponType(SniperWeapons, currentWeaponIndex);
		}

	}

	/// <summary>
	/// Fills the upgrade screen for the current type and index; "Grenade" has no branch, so the
	/// screen keeps its previous values.
	/// </summary>
	public void OpenUpgradeScreen()//Open upgrade screen based on current weapon type to show upgrades
	{
		if (SelectedWeaponType == "Assult")
		{
			loadUpgradeValues(AssultRiflesWeapons, currentWeaponIndex);
		}
		if (SelectedWeaponType == "Pistol")
		{
			loadUpgradeValues(PistolWeapons, currentWeaponIndex);
		}
		if (SelectedWeaponType == "Sniper")
		{
			loadUpgradeValues(SniperWeapons, currentWeaponIndex);
		}
	}

	/// <summary>
	/// Resets all four selection buttons to the unselected sprite before loadWeaponDetails
	/// highlights one.
	/// </summary>
	public void unselectWeaponButtons()
	{
		for (int i = 0; i < WeaponSelectionButtons.Length; i++)
		{
			WeaponSelectionButtons[i].sprite = SelectedWeaponButtonSprites[0];
		}
	}

	/// <summary>
	/// index must be within GameTypeButtons. Every button is reset to scale 1 first, so only one
	/// stays enlarged.
	/// </summary>
	public void unselectGameTypeButtons(int index)
	{
		for (int i = 0; i < GameTypeButtons.Length; i++)
		{
			GameTypeButtons[i].rectTransform.localScale = new Vector3(1, 1, 1);
		}
		GameTypeButtons[index].rectTransform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
	}

	/// <summary>
	/// Restores the saved selection for the type, or 0 if none is saved. Nothing is redrawn here.
	/// </summary>
	public void setWeaponType(string weaponType)//sets current weapon index based on its type
	{
		SelectedWeaponType = weaponType;
		if (SelectedWeaponType == "Assult")
		{
			currentWeaponIndex = PlayerPrefs.GetInt("AssultRifleSelected", 0);
		}
		if (SelectedWeaponType == "Pistol")
		{
			currentWeaponIndex = PlayerPrefs.GetInt("PistolSelected", 0);
		}
		if (SelectedWeaponType == "Sniper")
		{
			currentWeaponIndex = PlayerPrefs.GetInt("SniperSelected", 0);
		}
	}

	//called from editor to open weapon detail screen
	public void openWeaponScreen(string weaponType)
	{
		SelectedWeaponType = weaponType;
		// The screen opens on the equipped assault rifle, read from "AssultRifleSelected".
		currentWeaponIndex = PlayerPrefs.GetInt("AssultRifleSelected", 0);
		loadWeaponDetails("Assult", currentWeaponIndex);
		weaponDetailScreen.SetActive(true);
		hideBanner();
	}

	//loads weapons details based on type and index
	public void loadWeaponDetails(string weaponType, int weaponIndex)
	{
		// Each branch hides all weapon models first, so only the chosen one stays visible, then
		// highlights that type's button.
		if (weaponType == "Assult")
		{
			disableAllWeapons();
			AssultRiflesWeapons[weaponIndex].gameObject.SetActive(true);
			setValues(AssultRiflesWeapons, weaponIndex);
			GunNameText.text = AssultRiflesWeapons[weaponIndex].WeaponName;
			unselectWeaponButtons();
			WeaponSelectionButtons[0].sprite = SelectedWeaponButtonSprites[1];
		}
		if (weaponType == "Pistol")
		{
			disableAllWeapons();
			PistolWeapons[weaponIndex].gameObject.SetActive(true);
			setValues(PistolWeapons, weaponIndex);
			GunNameText.text = PistolWeapons[weaponIndex].WeaponName;
			unselectWeaponButtons();
			WeaponSelectionButtons[1].sprite = SelectedWeaponButtonSprites[1];
		}
		if (weaponType == "Sniper")
		{
			disableAllWeapons();
			SniperWeapons[weaponIndex].gameObject.SetActive(true);
			setValues(SniperWeapons, weaponIndex);
			GunNameText.text = SniperWeapons[weaponIndex].WeaponName;
			unselectWeaponButtons();
			WeaponSelectionButtons[2].sprite = SelectedWeaponButtonSprites[1];
		}
		// The grenade view hides the upgrade button and shows the carried count. It leaves the buy
		// and equip buttons as they were.
		if (weaponType == "Grenade")
		{
			disableAllWeapons();
			UpgradeButton.gameObject.SetActive(false);
			GrenadeObject.SetActive(true);
			GrenadeNumberText.text = "Frag Grenade  -  You have: " + GameValues.NumberOfGrenades.ToString();
			unselectWeaponButtons();
			WeaponSelectionButtons[3].sprite = SelectedWeaponButtonSprites[1];
		}
	}

	public void buyGrenade()
	{
		// The cap is read from the "GrenadesHave" PlayerPrefs key, not from
		// GameValues.NumberOfGrenades, so the two must stay in sync for the 5-grenade limit to
		// work. A grenade costs 100 cash.
		if (PlayerPrefs.GetInt("GrenadesHave", 0) < 5)
		{
			if (GameValues.cash >= 100)
			{
				GameValues.AddCash(-100);
				GameValues.AddGrenades(1);
				GrenadeNumberText.text = "Frag Grenade   -   You have: " + GameValues.NumberOfGrenades.ToString();
				_soundManager.PlayBuyWeapon();
			}
			else
			{
				showPopup("You dont have enough cash to buy more grenades, play missions or watch reward videos to earn more cash.");
			}
		}
		else
		{
			showPopup("You can carry maximum 5 grenades.");
		}
		// Runs on every path, so the totals are redrawn even when the purchase was refused.
		updateUIs();
	}

	/// <summary>
	/// Reloads the weapon's values first, then sets the stat texts, the currency icon and which of
	/// Buy, Equip or Equipped is shown.
	/// </summary>
	private void setValues(weaponDetails[] weapons, int weaponIndex)//set weapon detail screen values
	{
		weapons[weaponIndex].LoadWeaponValues();
		// Upgrades stay open while upgradeLevel is below TotalUpdates - 1. For example, with
		// TotalUpdates 5, levels 0 to 3 can upgrade and level 4 shows "Fully Upgraded".
		if (weapons[weaponIndex].upgradeLevel < weapons[weaponIndex].TotalUpdates - 1)
		{
			UpgradeButton.gameObject.SetActive(true);
			UpgradeButton.interactable = true;
			BuyUpgradeButton.interactable = true;
			BuyUpgradeButton.transform.GetChild(0).GetComponent<Text>().text = "Upgrade";
		}
		else
		{
			UpgradeButton.interactable = false;
			UpgradeButton.gameObject.SetActive(false);
			BuyUpgradeButton.interactable = false;
			BuyUpgradeButton.transform.GetChild(0).GetComponent<Text>().text = "Fully Upgraded";
		}
		DamageText.text = weapons[weaponIndex].Damage.ToString();
		RangeText.text = weapons[weaponIndex].Range.ToString();
		ClipSizeText.text = weapons[weaponIndex].ClipSize.ToString();
		ReloadTimeText.text = weapons[weaponIndex].FireRate.ToString();
		buyButtonPriceText.text = weapons[weaponIndex].price.ToString();
		ZoomText.text = weapons[weaponIndex].MaximumZoom.ToString() + "X";
		OverallWeaponText.text = weapons[weaponIndex].OverallScore;
		if (weapons[weaponIndex].isGoldPurchase)
		{
			buyButtonCurrencyImage.sprite = CurrencySprites[1];
		}
		else
		{
			buyButtonCurrencyImage.sprite = CurrencySprites[0];
		}

		// A weapon priced above 0 must be owned before it can be equipped. A price of 0 counts as
		// owned, so only Equip or Equipped is shown.
		if (weapons[weaponIndex].price > 0)
		{
			// The ownership key is the weapon type's name followed by the index; a stored 1 means
			// owned and the default 0 means not owned.
			if (PlayerPrefs.GetInt(weapons[weaponIndex]._WeaponType.ToString() + weaponIndex.ToString(), 0) == 1)
			{
				// Equipped is decided by comparing the class field currentWeaponIndex, not
				// weaponIndex. The two only agree when callers keep them in step.
				if (currentWeaponIndex == PlayerPrefs.GetInt(weapons[weaponIndex]._WeaponType.ToString() + "Selected", 0))
				{
					EquipedButton.SetActive(true);
					EquipButton.SetActive(false);
					BuyButton.SetActive(false);
				}
				else
				{
					EquipButton.SetActive(true);
					BuyButton.SetActive(false);
					EquipedButton.SetActive(false);
				}
			}
			else
			{
				EquipButton.SetActive(false);
				EquipedButton.SetActive(false);
				BuyButton.SetActive(true);
				// An unowned weapon can't be upgraded, so the upgrade button is hidden as well.
				UpgradeButton.gameObject.SetActive(false);
			}
		}
		else
		{
			if (currentWeaponIndex == PlayerPrefs.GetInt(weapons[weaponIndex]._WeaponType.ToString() + "Selected", 0))
			{
				EquipedButton.SetActive(true);
				EquipButton.SetActive(false);
				BuyButton.SetActive(false);
			}
			else
			{
				EquipedButton.SetActive(false);
				EquipButton.SetActive(true);
				BuyButton.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Like upgrades, a purchase needs at least the price. Only cash purchases are added
	/// to TotalCashSpend. The ownership key written here must match the one setValues reads.
	/// </summary>
	public void buyWeaponButton()//buy weapon, if not purchased, show buy button and not equip or equiped
	{
		// Each branch checks the price against the matching currency, takes it, writes the
		// ownership key, switches to Equip without equipping, counts the purchase and saves the
		// achievement values.
		if (SelectedWeaponType == "Assult")
		{
			if (!AssultRiflesWeapons[currentWeaponIndex].isGoldPurchase)
			{
				if (AssultRiflesWeapons[currentWeaponIndex].price <= GameValues.cash)
				{
					GameValues.AddCash(-AssultRiflesWeapons[currentWeaponIndex].price);
					UpgradeButton.gameObject.SetActive(true);
					BuyUpgradeButton.interactable = true;
					showPopup("Purchase Successfull.");
					_soundManager.PlayBuyWeapon();
					showButtonEffect();
					// The key is built from currentWeaponIndex, so it matches the key setValues
					// reads only while that index still points at the weapon shown.
					PlayerPrefs.SetInt(AssultRiflesWeapons[currentWeaponIndex]._WeaponType.ToString() + currentWeaponIndex.ToString(), 1);
					EquipedButton.SetActive(false);
					EquipButton.SetActive(true);
					BuyButton.SetActive(false);
					GameValues.NumberOfWeponsPurchased++;
					GameValues.SaveAchievementValues();
				}
				else
				{
					showPopup("You dont have enough cash to buy this weapon, play missions or watch reward videos to earn more cash.");
				}
			}
			else
			{
				if (AssultRiflesWeapons[currentWeaponIndex].price <= GameValues.gold)
				{
					GameValues.AddGold(-AssultRiflesWeapons[currentWeaponIndex].price);
					showPopup("Purchase Successfull.");
					UpgradeButton.gameObject.SetActive(true);
					BuyUpgradeButton.interactable = true;
					_soundManager.PlayBuyWeapon();
					showButtonEffect();
					PlayerPrefs.SetInt(AssultRiflesWeapons[currentWeaponIndex]._WeaponType.ToString() + currentWeaponIndex.ToString(), 1);
					EquipedButton.SetActive(false);
					EquipButton.SetActive(true);
					BuyButton.SetActive(false);
					GameValues.NumberOfWeponsPurchased++;
					GameValues.SaveAchievementValues();
				}
				else
				{
					showPopup("You dont have enough gold to buy this weapon, play missions or watch reward videos to earn more cash.");
				}
			}
		}

		if (SelectedWeaponType == "Pistol")
		{
			if (!PistolWeapons[currentWeaponIndex].isGoldPurchase)
			{
				if (PistolWeapons[currentWeaponIndex].price <= GameValues.cash)
				{
					GameValues.AddCash(-PistolWeapons[currentWeaponIndex].price);
					showPopup("Purchase Successfull.");
					UpgradeButton.gameObject.SetActive(true);
					_soundManager.PlayBuyWeapon();
					showButtonEffect();
					PlayerPrefs.SetInt(PistolWeapons[currentWeaponIndex]._WeaponType.ToString() + currentWeaponIndex.ToString(), 1);
					EquipButton.SetActive(true);
					BuyButton.SetActive(false);
					GameValues.NumberOfWeponsPurchased++;
					GameValues.SaveAchievementValues();
				}
				else
				{
					showPopup("You dont have enough cash to buy this weapon, play missions or watch reward videos to earn more cash.");
				}
			}
			else
			{
				if (PistolWeapons[currentWeaponIndex].price <= GameValues.gold)
				{
					GameValues.AddGold(-PistolWeapons[currentWeaponIndex].price);
					showPopup("Purchase Successfull.");
					UpgradeButton.gameObject.SetActive(true);
					_soundManager.PlayBuyWeapon();
					showButtonEffect();
					PlayerPrefs.SetInt(PistolWeapons[currentWeaponIndex]._WeaponType.ToString() + currentWeaponIndex.ToString(), 1);
					EquipButton.SetActive(true);
					BuyButton.SetActive(false);
					GameValues.NumberOfWeponsPurchased++;
					GameValues.SaveAchievementValues();
				}
				else
				{
					showPopup("You dont have enough gold to buy this weapon, play missions or watch reward videos to earn more cash.");
				}
			}
		}
		if (SelectedWeaponType == "Sniper")
		{
			if (!SniperWeapons[currentWeaponIndex].isGoldPurchase)
			{
				if (SniperWeapons[currentWeaponIndex].price <= GameValues.cash)
				{
					GameValues.AddCash(-SniperWeapons[currentWeaponIndex].price);
					showPopup("Purchase Successfull.");
					UpgradeButton.gameObject.SetActive(true);
					_soundManager.PlayBuyWeapon();
					showButtonEffect();
					PlayerPrefs.SetInt(SniperWeapons[currentWeaponIndex]._WeaponType.ToString() + currentWeaponIndex.ToString(), 1);
					EquipButton.SetActive(true);
					EquipedButton.SetActive(false);
					BuyButton.SetActive(false);
					GameValues.NumberOfWeponsPurchased++;
					GameValues.SaveAchievementValues();
				}
				else
				{
					showPopup("You dont have enough cash to buy this weapon, play missions or watch reward videos to earn more cash.");
				}
			}
			else
			{
				if (SniperWeapons[currentWeaponIndex].price <= GameValues.gold)
				{
					GameValues.AddGold(-SniperWeapons[currentWeaponIndex].price);
					showPopup("Purchase Successfull.");
					UpgradeButton.gameObject.SetActive(true);
					_soundManager.PlayBuyWeapon();
					showButtonEffect();
					PlayerPrefs.SetInt(SniperWeapons[currentWeaponIndex]._WeaponType.ToString() + currentWeaponIndex.ToString(), 1);
					EquipButton.SetActive(true);
					BuyButton.SetActive(false);
					GameValues.NumberOfWeponsPurchased++;
					GameValues.SaveAchievementValues();
				}
				else
				{
					showPopup("You dont have enough gold to buy this weapon, play missions or watch reward videos to earn more cash.");
				}
			}
		}
		// Refresh and save run whether or not a purchase happened.
		updateUIs();
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Saves currentWeaponIndex under the "...Selected" key that matches SelectedWeaponType.
	/// CheckForWeaponUpgradeRequired and setValues read these keys.
	/// </summary>
	public void equipeWeapon()//equip current weapon and saves it in PlayerPreferences
	{
		_soundManager.PlayEquip();
		showButtonEffect();
		if (SelectedWeaponType == "Assult")
		{
			PlayerPrefs.SetInt("AssultRifleSelected", currentWeaponIndex);
		}
		if (SelectedWeaponType == "Shotgun")
		{
			PlayerPrefs.SetInt("ShotgunSelected", currentWeaponIndex);
		}
		if (SelectedWeaponType == "Pistol")
		{
			PlayerPrefs.SetInt("PistolSelected", currentWeaponIndex);
		}
		if (SelectedWeaponType == "Sniper")
		{
			PlayerPrefs.SetInt("SniperSelected", currentWeaponIndex);
		}
		// The button swap happens for any type, after the save for the matching key.
		EquipedButton.SetActive(true);
		EquipButton.SetActive(false);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Hides all three weapon arrays and the grenade, so loadWeaponDetails can show only one.
	/// </summary>
	public void disableAllWeapons()//used for weapon detail screen, it will disable all weapons, so it can show weapon based on index and type.
	{
		disableGameObjectArray(AssultRiflesWeapons);
		disableGameObjectArray(PistolWeapons);
		disableGameObjectArray(SniperWeapons);
		GrenadeObject.SetActive(false);
	}

	/// <summary>
	/// Each entry must be set, because every element's GameObject is deactivated.
	/// </summary>
	private void disableGameObjectArray(weaponDetails[] obj)
	{
		for (int i = 0; i < obj.Length; i++)
		{
			obj[i].gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// The sign of num picks which bound is checked, but only the current value is checked, not
	/// value + num. Example: value 2, num 1, max 5 applies level 3 and its name before the slider
	/// moves to 3.
	/// </summary>
	public void ChangeQualitySliderValueBy(float num)
	{
		if (num > 0)
		{
			if (QualitySlider.value < QualitySlider.maxValue)
			{
				GameValues.SetQuality((int)(QualitySlider.value + num));
				QualitySettings.SetQualityLevel((int)(QualitySlider.value + num));
				QualityText.text = QualitySettings.names[(int)(QualitySlider.value + num)];
				QualitySlider.value += num;
			}
		}
		else
		{
			if (QualitySlider.value > QualitySlider.minValue)
			{
				GameValues.SetQuality((int)(QualitySlider.value + num));
				QualitySettings.SetQualityLevel((int)(QualitySlider.value + num));
				QualityText.text = QualitySettings.names[(int)(QualitySlider.value + num)];
				QualitySlider.value += num;
			}
		}
	}
	public void ChangeSevsitivitySliderValueBy(float num)
	{
		// Unity's Slider clamps the value to its min and max.
		SensitivitySlider.value += num;
	}

	/// <summary>
	/// The order matters: missions must be counted before UpdateMissionValues reads
	/// openStoryMissions - 1. The "WhatToLoad" value comes from a previous scene. OnDisable resets
	/// it to "Menu" when the menu is left.
	/// </summary>
	void Awake()
	{
		LoadWeaponUpgradeValues();
		UpdateMissionDetails();
		UpdateMissionValues("Story");
		// Falls back to "Menu" when no scene has saved a value.
		string whatToLoad = PlayerPrefs.GetString("WhatToLoad", "Menu");
		if (whatToLoad == "Missions")
		{
			// Opens level selection with Story highlighted and the detail panel shown, for a
			// return to missions.
			levelSelectionScreen.SetActive(true);
			unselectGameTypeButtons(0);
			detailPanel.SetActive(true);
		}
		// The ads object survives scene loads through DontDestroyOnLoad, so it is created only on
		// the first menu load. On later loads, the existing instance is found by tag and reused.
		// Either way, the instance is linked back to this menu.
		if (GameObject.FindWithTag("Ads") != null)
		{
			_ads = FindObjectOfType<Ads>();
		}
		else
		{
			GameObject go = Instantiate(ads);
			DontDestroyOnLoad(go);
			_ads = go.GetComponent<Ads>();
		}
		_ads._mainMenu = this;
		// Saved values are loaded here, so the slider, toggle and totals below use them.
		GameValues.LoadGameValues();
		updateAchievements();
		QualitySlider.value = GameValues.GameQuality;
		// Setting the slider then calling setQuality applies the saved quality level and its name
		// together.
		setQuality(QualitySlider);
		SensitivitySlider.value = GameValues.Sensitivity;
		AutoFireToggle.isOn = GameValues.autoFire;

		// Counts the missions again after the game values are loaded.
		UpdateMissionDetails();
		PlayerPrefs.Save();
		updateUIs();
	}

	/// <summary>
	/// Loads the achievement values, then loads each child in order and opens the achievement
	/// screen at the first one unlocked. Children after that one are not loaded on this call.
	/// </summary>
	public void updateAchievements()
	{
		GameValues.loadAchievementValues();
		for (int i = 0; i < AchievementsObject.childCount; i++)
		{
			Achievements ach = AchievementsObject.GetChild(i).GetComponent<Achievements>();
			ach.LoadAchievements();
			if (ach.AchievementUnlocked)
			{
				AchievementScreen.SetActive(true);
				break;
			}
		}
		// Saves after the loop, including when it stopped early.
		GameValues.SaveAchievementValues();
	}

	void Update()
	{

	}
	public void SetAutoFireToggle(Toggle toggle)
	{
		GameValues.AutoFire(toggle.isOn);
	}
	public void setVolume(Slider volumeSlider)
	{
		GameValues.SetSfxVolume(volumeSlider.value);
	}

	public void setMusicVolume(Slider volumeSlider)
	{
		GameValues.SetMusicVolume(volumeSlider.value);
	}

	/// <summary>
	/// The slider value is truncated to an int and used as the quality level and as the index into
	/// QualitySettings.names, so it must be a valid level.
	/// </summary>
	public void setQuality(Slider qualitySlider)
	{
		GameValues.SetQuality((int)qualitySlider.value);
		QualitySettings.SetQualityLevel((int)qualitySlider.value);
		QualityText.text = QualitySettings.names[(int)qualitySlider.value];
	}

	public void setSensitivity(Slider sensitivitySlider)
	{
		GameValues.AdjustSensitivity(sensitivitySlider.value);
	}

	/// <summary>
	/// Plays the popup sound, sets the message and shows the shared popup object.
	/// </summary>
	public void showPopup(string msg)
	{
		_soundManager.PlayPopup();
		popupText.text = msg;
		popup.SetActive(true);
	}

	public void showToast(string msg)
	{
		Toast.text = msg;
		// Shows the Toast's parent object, so the text must sit inside a container that is hidden
		// and shown as a whole.
		Toast.transform.parent.gameObject.SetActive(true);
	}

	/// <summary>
	/// isGold chooses the currency for the amount, then the totals are redrawn.
	/// </summary>
	public void giveCash(int ammount, bool isGold)
	{
		if (!isGold)
		{
			GameValues.AddCash(ammount);
		}
		else
		{
			GameValues.AddGold(ammount);
		}
		updateUIs();
	}

	/// <summary>
	/// Only missions with isLocked == 1 can be started. For a replay of an earlier mission, the
	/// weapon-requirement result is cleared. Only the newest mission (openStoryMissions - 1) keeps
	/// the check set by CheckForWeaponUpgradeRequired.
	/// </summary>
	public void loadMission(int indx)
	{
		// Missions without isLocked == 1 are ignored without any message.
		if (StoryMissions[indx].isLocked == 1)
		{
			PlayerPrefs.SetInt("missiontoload", indx);
			if (openStoryMissions - 1 != indx)
			{
				weaponRequirementsMet = true;
			}
			loadGameLevel();
		}
	}

	IEnumerator loadAsync(int levelnumber)
	{
		operation = SceneManager.LoadSceneAsync(levelnumber);
		// With activation held back, Unity stops progress at 0.9 until allowSceneActivation is
		// set, so the loop below ends there.
		operation.allowSceneActivation = false;
		while (operation.progress < 0.9f)
		{
			// Yields a bool, which only waits one frame before the bar is updated.
			yield return operation.isDone;
			SceneLoadingBar.fillAmount = operation.progress;
		}
		GameStartButton.SetActive(true);
		SceneLoadingBar.fillAmount = 1;
	}

	public void startLoadedScene()
	{
		// Releases the held-back load so the scene activates; operation must already be set by
		// loadAsync.
		operation.allowSceneActivation = true;
	}

}
