/*
 * Holds a weapon's stats and its per-level upgrade tables, restores the saved upgrade level from
 * PlayerPrefs, and copies the resulting stats into a WeaponBehavior on the same object. OnEnable
 * caches that component and calls LoadWeaponValues, which reads every table at the saved level,
 * builds the score values and finishes with setWeapon. upgradeWeapon raises the level, saves it
 * and runs the same load again.
 */
using UnityEngine;
using UnityEngine.UI;

public class weaponDetails : MonoBehaviour
{
    public enum WeaponType
    {
        AssultRifle,
        Shotgun,
        Pistol,
        Sniper,
        Knife,
        Gernade,
        BowAndArrow
    }
    public string WeaponID;
    public float Damage, Range, ClipSize, FireRate;
    public int price = 10000;
    public int upgradePrice;
    public string OverallScore;
    public float MaximumZoom = 1f;

    public bool isGoldPurchase;

    public WeaponType _WeaponType;

    public string WeaponName;


    public int TotalUpdates;
    public int upgradeLevel;
    public int currentUpgradeValue, newUpgradeValue, totalUpgradeValue;

    [HideInInspector]
    public bool isUpgradeAvailable = true;

    /// <summary>
    /// The arrays run in parallel: entry i of each one is that stat at upgrade level i. The length
    /// of DamageUpgrades sets the number of levels.
    /// </summary>
    [Header("Updates")]
    public float[] DamageUpgrades;
    public float[] RangeUpgrades;
    public float[] ClipSizeUpgrades;
    public float[] FireRateUpgrades;
    public float[] ZoomUpgrades;
    public int[] UpgradePrices;

    WeaponBehavior _weaponBehavour;
    private void OnEnable()
    {
        if (GetComponent<WeaponBehavior>())
        {
            _weaponBehavour = GetComponent<WeaponBehavior>();
        }

        LoadWeaponValues();
    }


    public void setWeapon()
    {
        if (_weaponBehavour)
        {
            // ClipSize is truncated before the multiply, so a ClipSize of 30.5 gives 30 rounds per
            // clip and 300 total ammo.
            _weaponBehavour.ammo = _weaponBehavour.maxAmmo = (int)ClipSize * 10;
            _weaponBehavour.damage = (int)Damage;
            _weaponBehavour.bulletsLeft = _weaponBehavour.bulletsPerClip = _weaponBehavour.bulletsToReload = (int)ClipSize;
            _weaponBehavour.fireRate = FireRate;
        }
    }

    public void LoadWeaponValues()
    {
        TotalUpdates = DamageUpgrades.Length;

        upgradeLevel = PlayerPrefs.GetInt(WeaponID + "upgradeLevel", 0);
        Damage = DamageUpgrades[upgradeLevel];
        Range = RangeUpgrades[upgradeLevel];
        ClipSize = ClipSizeUpgrades[upgradeLevel];
        FireRate = FireRateUpgrades[upgradeLevel];
        MaximumZoom = ZoomUpgrades[upgradeLevel];
        upgradePrice = UpgradePrices[upgradeLevel];

        // Scores sum damage, range and clip size, truncated to int. With level values 20, 50 and
        // 30 and last-level values 40, 80 and 45, currentUpgradeValue is 100, totalUpgradeValue is
        // 165 and OverallScore is "100/165".
        currentUpgradeValue = (int)(Damage + Range + ClipSize);
        totalUpgradeValue = (int)(DamageUpgrades[TotalUpdates - 1] + RangeUpgrades[TotalUpdates - 1] + ClipSizeUpgrades[TotalUpdates - 1]);

        // newUpgradeValue is refreshed only when a next level exists. At the last level it keeps
        // its earlier value and isUpgradeAvailable becomes false.
        if (upgradeLevel < DamageUpgrades.Length - 1)
        {
            newUpgradeValue = (int)(DamageUpgrades[upgradeLevel + 1] + RangeUpgrades[upgradeLevel + 1] + ClipSizeUpgrades[upgradeLevel + 1]);
        }
        else if (upgradeLevel == DamageUpgrades.Length - 1)
        {
            isUpgradeAvailable = false;
        }

        OverallScore = ((int)(Damage + Range + ClipSize)).ToString() + "/" + (int)(DamageUpgrades[TotalUpdates - 1] + RangeUpgrades[TotalUpdates - 1] + ClipSizeUpgrades[TotalUpdates - 1]);
        setWeapon();


    }

    public void upgradeWeapon()
    {
        // The new level is saved before the reload, and LoadWeaponValues then reads every table at
        // that level, so it must stay below TotalUpdates.
        upgradeLevel += 1;
        PlayerPrefs.SetInt(WeaponID + "upgradeLevel", upgradeLevel);
        LoadWeaponValues();
    }
}
