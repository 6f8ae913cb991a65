using UnityEngine;

/// <summary>
/// CanSee turns this object toward the FPSPlayer and casts a ray forward. It returns true only when
/// the first thing hit is tagged "Player". The rotation stays on the object afterwards.
/// </summary>
public class CanSeePlayer : MonoBehaviour 
{
	void Start () 
	{
	
	}
	
	void Update () 
	{
	
	}

    public bool CanSee()
    {
        transform.LookAt(FindObjectOfType<FPSPlayer>().transform.position);
        RaycastHit inFrontHit;

        if (Physics.Raycast(transform.position, transform.forward, out inFrontHit))
        {
            if(inFrontHit.transform.tag == "Player")
            {
                return true;
            }
            else
                return false;
        }
        return false;
    }
}
