// Stand-in for the first-person-shooter kit's weapon switcher: ordered weapon slots, one held
// at a time; the slot in firstWeapon is held once the level has set it.
using System.Collections;
using UnityEngine;

public class PlayerWeapons : MonoBehaviour
{
    public GameObject[] weaponOrder;
    public int firstWeapon;

    IEnumerator Start()
    {
        yield return null;
        SelectWeaponSimple(firstWeapon);
    }

    public void SelectWeaponSimple(int index)
    {
        for (int i = 0; i < weaponOrder.Length; i++)
        {
            if (weaponOrder[i])
            {
                weaponOrder[i].SetActive(i == index);
            }
        }
    }
}
