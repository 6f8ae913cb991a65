// Stand-in for the first-person-shooter kit's player: its hit points, and the stop at the end
// of a mission.
using UnityEngine;

public class FPSPlayer : MonoBehaviour
{
    public float hitPoints = 100;
    public float maximumHitPoints = 100;

    public void MissionCompleted()
    {
        enabled = false;
    }
}
