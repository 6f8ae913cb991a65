// Stand-in for the first-person-shooter kit's weapon: its stats, and while it is held it
// reports its rounds into the game's GameManager (bulletsLeft, Ammos), which the HUD reads.
using System.Linq;
using UnityEngine;

public class WeaponBehavior : MonoBehaviour
{
    public int ammo;
    public int maxAmmo;
    public float damage;
    public int bulletsLeft;
    public int bulletsPerClip;
    public int bulletsToReload;
    public float fireRate;
    public bool haveWeapon;

    void Update()
    {
        MonoBehaviour manager = FindObjectsOfType<MonoBehaviour>().FirstOrDefault(b => b.GetType().Name == "GameManager");
        if (manager)
        {
            manager.GetType().GetField("bulletsLeft").SetValue(manager, bulletsLeft);
            manager.GetType().GetField("Ammos").SetValue(manager, ammo);
        }
    }
}
