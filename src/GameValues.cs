/*
 * Holds the player's settings, currencies and lifetime statistics as static fields shared by every
 * scene and mirrored into PlayerPrefs. LoadGameValues reads settings, currencies and achievement
 * unlocks, and loadAchievementValues reads the statistic counters separately. Each Add or Set
 * method updates its field and then writes the key. If a field is added to before it is loaded,
 * the saved value is overwritten with its default plus the change.
 */
using UnityEngine;

public static class GameValues {

    /// <summary>
    /// These starting values last only until LoadGameValues runs, and its defaults differ for some:
    /// cash is 0 here but 3000 there when no key is saved.
    /// </summary>
    public static float SoundEffectsVolume = 1f;
    public static float MusicVolume = 1;
    public static int GameQuality = 3;
    public static int cash = 0;
    public static int gold = 0;
    public static int xp = 0;
    /// <summary>
    /// Twenty slots, so achievement IDs run from 0 to 19. Any other ID makes UnlockAchievement
    /// throw IndexOutOfRangeException after its key is set but before Save.
    /// </summary>
    public static int[] AchievementsLockStatus = new int[20];
    public static float Sensitivity = 0.5f;
    public static int NumberOfGrenades = 0;
    public static bool autoFire = true;
    public static int energy = 0;

    /// <summary>
    /// Any negative amount counts as one throw per call, whatever its size; AddGrenades(-1) lowers
    /// the count by one and raises NumberOfGrenadesThrown by one.
    /// </summary>
    public static void AddGrenades(int addto)
    {
        NumberOfGrenades += addto;
        if(addto<0)
        {
            NumberOfGrenadesThrown++;
            SaveAchievementValues();
        }
        PlayerPrefs.SetInt("GrenadesHave", NumberOfGrenades);
        PlayerPrefs.Save();
    }
    public static void SetSfxVolume(float volume)
    {
        SoundEffectsVolume = volume;
        PlayerPrefs.SetFloat("SfxVolume", SoundEffectsVolume);
        PlayerPrefs.Save();
    }
    public static void AutoFire(bool onOff)
    {
        if (onOff)
        {
            PlayerPrefs.SetInt("AutoFire", 1);

            autoFire = true;
        }
        else
        {
            PlayerPrefs.SetInt("AutoFire", 0);

            autoFire = false;
        }
        PlayerPrefs.Save();
    }
     public static void SetMusicVolume(float volume)
    {
        MusicVolume = volume;
        PlayerPrefs.SetFloat("MusicVolume", MusicVolume);
        PlayerPrefs.Save();

    }
    public static void SetQuality(int value)
    {
        GameQuality = value;
        PlayerPrefs.SetInt("GameQuality", GameQuality);
        PlayerPrefs.Save();
    }
    public static void AddGold(int NumberOfGold)
    {
        gold += NumberOfGold;
        PlayerPrefs.SetInt("Gold", gold);
        PlayerPrefs.Save();
    }
    public static void AddEnergy(int ammount)
    {
        energy += ammount;
        PlayerPrefs.SetInt("energy", energy);
        PlayerPrefs.Save();
    }
    /// <summary>
    /// Negative amounts count as spending: AddCash(-300) lowers cash by 300 and adds 300 to
    /// TotalCashSpend, while positive amounts go to TotalCashEarned. The final
    /// SaveAchievementValues call also saves the "Cash" key.
    /// </summary>
    public static void AddCash(int AmmountOfCash)
    {
        
        cash += AmmountOfCash;
        PlayerPrefs.SetInt("Cash", cash);
        if(AmmountOfCash<0)
         TotalCashSpend += Mathf.Abs(AmmountOfCash);
        else
         TotalCashEarned += AmmountOfCash;
        SaveAchievementValues();
    }
    public static void AddXP(int AmmountOfXP)
    {
        xp += AmmountOfXP;
        PlayerPrefs.SetInt("XP", xp);
        PlayerPrefs.Save();
    }
    public static void AdjustSensitivity(float newSensitivity)
    {
        Sensitivity = newSensitivity;
        PlayerPrefs.SetFloat("Sensitivity", Sensitivity);
        PlayerPrefs.Save();
    }
    // Achievements
    public static int NumberOfTotalKills=0;
    public static int NumberOfHeadshots=0;
    public static float GamePlayTotalTime=0;
    public static int TotalMissionsPlayed=0;
    public static int TotalMissionsSuccessful=0;
    public static int TotalMissionsFailed=0;
    public static int NumberOfTimesDied=0;
    public static int TotalCashEarned=0;
    public static int TotalCashSpend=0;
    public static int NumberOfWeponsPurchased=0;
    public static int NumberOfGrenadesThrown=0;
    public static int EnemiesKilledByGrenades=0;
    public static int NumberOfShotsFired=0;
    public static int NumberOfShotsHit=0;
    public static int NumberOfShotsRecieved=0;

    /// <summary>
    /// Saves the key first, then updates the in-memory table that LoadAchievements fills.
    /// </summary>
    public static void UnlockAchievement(int AchievementID)
    {
        PlayerPrefs.SetInt("Achievement" + AchievementID.ToString(), 1);
        AchievementsLockStatus[AchievementID] = 1;
        PlayerPrefs.Save();
    }

    public static void LoadAchievements()
    {
        for (int i = 0; i < AchievementsLockStatus.Length; i++)
        {
            AchievementsLockStatus[i] = PlayerPrefs.GetInt("Achievement" + i.ToString(), 0);
        }
    }

    /// <summary>
    /// Does not load the statistic counters; loadAchievementValues does that.
    /// </summary>
    public static void LoadGameValues()
    {
        SoundEffectsVolume = PlayerPrefs.GetFloat("SfxVolume", 1);
        MusicVolume = PlayerPrefs.GetFloat("MusicVolume", 1);
        GameQuality = PlayerPrefs.GetInt("GameQuality", 3);
        cash = PlayerPrefs.GetInt("Cash", 3000);
        gold = PlayerPrefs.GetInt("Gold", 10);
        xp = PlayerPrefs.GetInt("XP", 0);
        Sensitivity = PlayerPrefs.GetFloat("Sensitivity", 0.5f);
        NumberOfGrenades= PlayerPrefs.GetInt("GrenadesHave", 0);
        energy = PlayerPrefs.GetInt("energy", 20);

        // A missing key counts as auto fire on.
        if (PlayerPrefs.GetInt("AutoFire", 1) == 1)
        {
            autoFire = true;
        }
        else
        {
            autoFire = false;
        }
        LoadAchievements();
    }
    // Save & Load Achievement Values

    public static void loadAchievementValues()
    {
         NumberOfTotalKills = PlayerPrefs.GetInt("NumberOfTotalKills", 0);
        NumberOfHeadshots = PlayerPrefs.GetInt("NumberOfHeadshots", 0);
        GamePlayTotalTime = PlayerPrefs.GetFloat("GamePlayTotalTime", 0);
        TotalMissionsPlayed = PlayerPrefs.GetInt("TotalMissionsPlayed", 0);
        TotalMissionsSuccessful = PlayerPrefs.GetInt("TotalMissionsSuccessful", 0);
        TotalMissionsFailed = PlayerPrefs.GetInt("TotalMissionsFailed", 0);
        NumberOfTimesDied = PlayerPrefs.GetInt("NumberOfTimesDied", 0);
        TotalCashEarned = PlayerPrefs.GetInt("TotalCashEarned", 0);
        TotalCashSpend = PlayerPrefs.GetInt("TotalCashSpend", 0);
        NumberOfWeponsPurchased = PlayerPrefs.GetInt("NumberOfWeponsPurchased", 0);
        NumberOfGrenadesThrown = PlayerPrefs.GetInt("NumberOfGrenadesThrown", 0);
        EnemiesKilledByGrenades = PlayerPrefs.GetInt("EnemiesKilledByGrenades", 0);
        NumberOfShotsFired = PlayerPrefs.GetInt("NumberOfShotsFired", 0);
        NumberOfShotsHit = PlayerPrefs.GetInt("NumberOfShotsHit", 0);
        NumberOfShotsRecieved = PlayerPrefs.GetInt("NumberOfShotsRecieved", 0);
    }

    /// <summary>
    /// Writes every counter and ends with PlayerPrefs.Save, so other keys a caller set just before
    /// are saved as well.
    /// </summary>
    public static void SaveAchievementValues()
    {
        PlayerPrefs.SetInt("NumberOfTotalKills", NumberOfTotalKills);
        PlayerPrefs.SetInt("NumberOfHeadshots", NumberOfHeadshots);
        PlayerPrefs.SetFloat("GamePlayTotalTime", GamePlayTotalTime);
        PlayerPrefs.SetInt("TotalMissionsPlayed", TotalMissionsPlayed);
        PlayerPrefs.SetInt("TotalMissionsSuccessful", TotalMissionsSuccessful);
        PlayerPrefs.SetInt("TotalMissionsFailed", TotalMissionsFailed);
        PlayerPrefs.SetInt("NumberOfTimesDied", NumberOfTimesDied);
        PlayerPrefs.SetInt("TotalCashEarned", TotalCashEarned);
        PlayerPrefs.SetInt("TotalCashSpend", TotalCashSpend);
        PlayerPrefs.SetInt("NumberOfWeponsPurchased", NumberOfWeponsPurchased);
        PlayerPrefs.SetInt("NumberOfGrenadesThrown", NumberOfGrenadesThrown);
        PlayerPrefs.SetInt("EnemiesKilledByGrenades", EnemiesKilledByGrenades);
        PlayerPrefs.SetInt("NumberOfShotsFired", NumberOfShotsFired);
        PlayerPrefs.SetInt("NumberOfShotsHit", NumberOfShotsHit);
        PlayerPrefs.SetInt("NumberOfShotsRecieved", NumberOfShotsRecieved);
        PlayerPrefs.Save();
    }
}
