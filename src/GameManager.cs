/*
 * Runs one mission scene. Start reads the mode from "GameTypeLoad" and the mission index from
 * "missiontoload", picks the matching mission array, activates that mission and equips the
 * selected weapons. During play, other components raise kills and call updateKills, headShot and
 * grenadeTrhown, while FixedUpdate redraws ammo and health. MissionSuccessful and MissionFailed
 * fill the game-over panel, pay rewards through GameValues and save progress. The "isRestart" flag
 * written by restart keeps a retried mission out of the played, succeeded and failed totals.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class GameManager : MonoBehaviour
{
    public string gameType = "Pistol";
    /// <summary>
    /// Start replaces this with one of the four mode arrays, and every later access indexes it with
    /// levelToLoad.
    /// </summary>
    public Mission[] missions;
    public Mission[] StoryMissions;
    public Mission[] SniperMissions;
    public Mission[] ContractMissions;
    public Mission[] PistolMissions;
    public FPSPlayer player;
    public PlayerWeapons _playerWeapons;
    public SoundManager _SM;

    [HideInInspector]
    public int bulletsLeft;
    [HideInInspector]
    public int Ammos;
    /// <summary>
    /// Index into missions; it must be below missions.Length or Start throws when it reads the
    /// mission.
    /// </summary>
    public int levelToLoad;
    
    int bulletType;

    // GamePlay UI
    [Space(12)]
    [Header("UI Elements")]
    public Image healthSlider;
    public Text totalBulletsCount;
    public Text bulletsInClip;
    public GameObject ControlUI;
    public Text GamePlayKills;
    [HideInInspector]
    public int kills = 0;
    public Text numberOfGrenades;
    public GameObject headshotAnimation;
    
    // Game Over and Pause UI
    [Space(12)]
    [Header("GameOver and Pause UI Elements")]
    public GameObject GameOverScreen;
    public GameObject PauseScreen;
    public Text MissionDetailsPauseText;
    [Space(10)]
    public Text MissionStatusGameOverText;
    public Text MissionSummaryGameOverText;
    public Text TotalKillsGameOverText;
    public Text HeadShotsGameOverText;
    public Text CashRewardGameOverText;
    public Text GoldRewardGameOverText;
    public Text XPRewardGameOverText;
    public GameObject RetryGameOverButton;
    public GameObject NextGameOverButton;
    public Image GameTypeImageGameOver;
    public Sprite[] GameTypeSprites;

    // Level XP
    int XP;
    int Cash;
    int ingameheadshots;

    // Misc Options
    [Space(12)]
    [Header("Misc Options")]
    public WeaponBehavior[] AssultRifleWeapons;
    public CameraControl _cameraControl;
    public WeaponBehavior[] Pistols;
    public WeaponBehavior[] Snipers;
    public WeaponBehavior Gurnades;
    public GameObject movementJoystick;
    public LevelLoadFade _fade;

    /// <summary>
    /// The fade object and image references are assigned just before the fade starts, so the
    /// component has them when FadeAndLoadLevel runs.
    /// </summary>
    public void fadeScreen()
    {
        _fade.LevelLoadFadeobj = _fade.gameObject;
        _fade.fadeImage = _fade.GetComponent<Image>();
        _fade.FadeAndLoadLevel(Color.black, 1, true);
    }

    /// <summary>
    /// Time.timeScale is global and survives scene loads, so a scene left while paused would
    /// otherwise start frozen.
    /// </summary>
    private void OnEnable()
    {
        Time.timeScale = 1;
    }
    void Start ()
    {
        GameValues.LoadGameValues();
        numberOfGrenades.text = GameValues.NumberOfGrenades.ToString();
        Time.timeScale = 1;
        XP = PlayerPrefs.GetInt("XP", 150);
        Cash = PlayerPrefs.GetInt("Cash", 300);
        // If the stored value matches none of the four branches below, missions keeps the array
        // set in the Inspector.
        gameType = PlayerPrefs.GetString("GameTypeLoad", "Story");
        // Must run after gameType is read, because the weapon setup branches on it.
        setupWeapons();

        if (gameType =="Story")
        {
            levelToLoad = PlayerPrefs.GetInt("missiontoload", 0);
            missions = StoryMissions;
            movementJoystick.SetActive(false);
        }
        if (gameType == "Sniper")
        {
            levelToLoad = PlayerPrefs.GetInt("missiontoload", 0);
            missions = SniperMissions;
            movementJoystick.SetActive(false); 
        }
        if (gameType == "Contract")
        {
            levelToLoad = PlayerPrefs.GetInt("missiontoload", 0);
            missions = ContractMissions;
            movementJoystick.SetActive(false);
        }
        if (gameType == "Pistol")
        {
            levelToLoad = PlayerPrefs.GetInt("missiontoload", 0);
            missions = PistolMissions;
            movementJoystick.SetActive(false);
        }
        MissionDetailsPauseText.text = missions[levelToLoad].MissionSummary;
        missions[levelToLoad].gameObject.SetActive(true);
        // Shows progress as kills over required targets, e.g. "0/6" for a mission with six
        // RequiredAIPlayers.
        GamePlayKills.text = kills + "/" + (missions[levelToLoad].RequiredAIPlayers.Length);
    }

    public void grenadeTrhown()
    {
        GameValues.AddGrenades(-1);
        numberOfGrenades.text = GameValues.NumberOfGrenades.ToString();
    }

    public void setupWeapons()
    {
        // Grenades are granted only when the saved count is positive, and their ammo is that
        // count.
        if (GameValues.NumberOfGrenades > 0)
        {
            Gurnades.ammo = GameValues.NumberOfGrenades;
            Gurnades.haveWeapon = true;
        }

        if (gameType =="Story")
        {
            int AssultVal = PlayerPrefs.GetInt("AssultRifleSelected", 0);
            AssultRifleWeapons[AssultVal].haveWeapon = true;
            // The saved selection is offset into PlayerWeapons' list: rifles start at 2, pistols
            // at 10 and snipers at 16, so PistolSelected 1 gives firstWeapon 11. Only this Story
            // branch selects the weapon at once, and Story also grants the selected sniper.
            _playerWeapons.firstWeapon = AssultVal + 2;
            _playerWeapons.SelectWeaponSimple(_playerWeapons.firstWeapon);

            int SniperVal = PlayerPrefs.GetInt("SniperSelected", 0);
            Snipers[SniperVal].haveWeapon = true;
            bulletType = 0;
        }

        else if (gameType == "Contract")
        {
            int AssultVal = PlayerPrefs.GetInt("AssultRifleSelected", 0);
            AssultRifleWeapons[AssultVal].haveWeapon = true;
            _playerWeapons.firstWeapon = AssultVal + 2;
            bulletType = 1;
        }
        else if (gameType == "Pistol")
        {

            int PistolsVal = PlayerPrefs.GetInt("PistolSelected", 0);
            Pistols[PistolsVal].haveWeapon = true;
            _playerWeapons.firstWeapon = PistolsVal + 10;
            bulletType = 2;
        }
        else if (gameType == "Sniper")
        {
            int SniperVal = PlayerPrefs.GetInt("SniperSelected", 0);
            Snipers[SniperVal].haveWeapon = true;
            _playerWeapons.firstWeapon = SniperVal + 16;
            bulletType = 0;
        }
    }

    // Update is called once per frame
    void Update ()
    {
		
	}
    public void hideWeapon()
    {

    }
    /// <summary>
    /// This does not change kills itself. The caller must raise kills first, so that the label and
    /// the position check see the new count.
    /// </summary>
    public void updateKills()
    {
        GamePlayKills.text = kills + "/" + (missions[levelToLoad].RequiredAIPlayers.Length);
        GameValues.NumberOfTotalKills++;
        GameValues.SaveAchievementValues();
        // The check uses exact equality, so the move runs once, on the kill that reaches
        // ChangePositionOnKills, and only in Story.
        if(kills == missions[levelToLoad].ChangePositionOnKills && gameType =="Story")
        {
            missions[levelToLoad].movePlayerAfterKill(1);
            missions[levelToLoad].ActivateAIPlayers(false);
        }
    }

    public void MissionSuccessful()
    {
        
        if (PlayerPrefs.GetInt("isRestart") == 0)
        {
            GameValues.TotalMissionsPlayed++;
            GameValues.TotalMissionsSuccessful++;
        }
        player.MissionCompleted();
        _SM.PlayMissionSuccessful();
        MissionStatusGameOverText.text = "Objective Successful";
        TotalKillsGameOverText.text = kills.ToString();

        HeadShotsGameOverText.text = ingameheadshots.ToString();
        // Each headshot pays 50 cash and 10 XP on top of the mission reward. A 500 cash reward
        // with 3 headshots shows "500 + 50x3" and adds 650.
        CashRewardGameOverText.text = missions[levelToLoad].CashReward + " + 50x"+ ingameheadshots;
        
        GameValues.AddCash(missions[levelToLoad].CashReward + 50 * ingameheadshots);
        GoldRewardGameOverText.text = missions[levelToLoad].GoldReward.ToString();
        GameValues.AddGold(missions[levelToLoad].GoldReward);
        XPRewardGameOverText.text = missions[levelToLoad].XP_Reward.ToString()+ " + 10x" + ingameheadshots.ToString();
        GameValues.AddXP(missions[levelToLoad].XP_Reward + 10 * ingameheadshots);

        RetryGameOverButton.SetActive(false);
        GameOverScreen.GetComponent<Image>().color = new Color(0.71f, 0.71f, 0.71f, 0.71f);
        GameOverScreen.SetActive(true);

        // This key has no mode prefix, unlike the unlock keys written below.
        PlayerPrefs.SetInt("LockStatus" + (levelToLoad + 1).ToString(), 0);
        if (gameType =="Story" && levelToLoad<StoryMissions.Length-1)
        {
            // Unlocks the next mission of this mode; for example, finishing Story index 2 sets
            // "StoryLockStatus3" to 1. It is skipped on the last mission, and only Story, Pistol
            // and Sniper have such a branch.
            PlayerPrefs.SetInt(gameType+"LockStatus" + (levelToLoad + 1).ToString(), 1);
        }
        if (gameType == "Pistol" && levelToLoad < PistolMissions.Length-1)
        {
            print(gameType + "LockStatus" + (levelToLoad + 1).ToString());
            PlayerPrefs.SetInt(gameType + "LockStatus" + (levelToLoad + 1).ToString(), 1);
        }
        if (gameType == "Sniper" && levelToLoad < SniperMissions.Length - 1)
        {
            PlayerPrefs.SetInt(gameType + "LockStatus" + (levelToLoad + 1).ToString(), 1);
        }
        GameValues.SaveAchievementValues();
        PlayerPrefs.Save();
    }
    public void MissionFailed()
    {

        if (PlayerPrefs.GetInt("isRestart") == 0)
        {
            GameValues.TotalMissionsPlayed++;
            GameValues.TotalMissionsFailed++;
        }

        _SM.PlayMissionFailed();
        MissionStatusGameOverText.text = "Objective Failed";
        TotalKillsGameOverText.text = kills.ToString();

        HeadShotsGameOverText.text = ingameheadshots.ToString();
        // A failure still pays 50 cash per headshot and a flat 15 XP plus 10 per headshot, but no
        // gold.
        CashRewardGameOverText.text = "0 + 50x" + ingameheadshots.ToString();
        GameValues.AddCash(50 * ingameheadshots);
        XPRewardGameOverText.text = "15 + 10x" + ingameheadshots.ToString();
        GameValues.AddXP(15 + 10 * ingameheadshots);
        GoldRewardGameOverText.text = "0";
        RetryGameOverButton.SetActive(true);

        GameOverScreen.GetComponent<Image>().color = Color.red;
        GameOverScreen.SetActive(true);
        // SaveAchievementValues ends with PlayerPrefs.Save, which also saves the cash and XP
        // written above.
        GameValues.SaveAchievementValues();
    }
void FixedUpdate ()
    {
        // Other components write bulletsLeft and Ammos, which are hidden public fields; this only
        // shows them as "left/total".
        totalBulletsCount.text = bulletsLeft +"/" + Ammos;

        healthSlider.fillAmount = player.hitPoints / player.maximumHitPoints;
    }

    public void restart()
    {
        // The flag stays set across the reload, so the next result is not counted again as a new
        // mission played.
        PlayerPrefs.SetInt("isRestart", 1);
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
    public void backToMenu()
    {
        // LoadingData.Start opens scene 1 only for "Menu", so "Missions" sends it to scene 3.
        PlayerPrefs.SetString("WhatToLoad","Missions");

        // Undoes any freeze left by pause before the scene is left.
        Time.timeScale = 1;
        SceneManager.LoadSceneAsync(0);
    }
    public void headShot()
    {
        // Counted twice: once for this mission's reward and once for the lifetime achievement
        // total.
        ingameheadshots++;
        GameValues.NumberOfHeadshots++;
        GameValues.SaveAchievementValues();
        headshotAnimation.SetActive(true);

    }
    public void pause()
    {
        // The freeze waits 1 second, presumably so pause UI animations can play first; resume
        // cancels it.
        Invoke("freezeTime", 1f);
        _SM.lowpass();
    }
    public void freezeTime()
    {
        Time.timeScale = 0;
    }
    public void resume()
    {
        // Cancels a freeze still pending from pause when resume comes within the 1 second delay;
        // otherwise time would stop after the game had resumed.
        CancelInvoke("freezeTime");
        Time.timeScale = 1;
        _SM.normalPass();
    }
}
