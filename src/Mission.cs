using UnityEngine;

/// <summary>
/// One mission of a mode: its briefing, rewards, energy cost and weapon requirements, the AI
/// players it places and the positions the player moves through. isLocked is 1 once the mission
/// is open.
/// </summary>
public class Mission : MonoBehaviour
{
    public string MissionType = "Story";
    public int MissionIndex;
    public string MissionSummary;
    public int CashReward;
    public int GoldReward;
    public int XP_Reward;
    public int takeEnergy;
    public int gameSceneIndex = 2;

    [Header("Weapon Requirements")]
    public int WeaponDamageRequired;
    public int WeaponRangeRequired;
    public int WeaponClipSizeRequired;

    [Header("AI")]
    public GameObject[] AI_Prefabs;
    public GameObject[] RequiredAIPlayers;
    public int ChangePositionOnKills;
    public Transform[] PlayerPositions;

    [HideInInspector]
    public int isLocked;

    /// <summary>
    /// Reads the key that GameManager.MissionSuccessful writes for the next mission of a mode.
    /// The first mission of each mode is open when nothing is saved.
    /// </summary>
    public void updateLock()
    {
        isLocked = PlayerPrefs.GetInt(MissionType + "LockStatus" + MissionIndex.ToString(), MissionIndex == 0 ? 1 : 0);
    }

    public void movePlayerAfterKill(int positionIndex)
    {
        FindObjectOfType<FPSPlayer>().transform.position = PlayerPositions[positionIndex].position;
    }

    public void ActivateAIPlayers(bool isActive)
    {
        for (int i = 0; i < AI_Prefabs.Length; i++)
        {
            AI_Prefabs[i].SetActive(isActive);
        }
    }
}
