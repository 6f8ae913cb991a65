using UnityEngine;

/// <summary>
/// Editor helper that draws a sphere at the object's position so markers are visible in the Scene
/// view.
/// </summary>
public class gizmos : MonoBehaviour
{

    public float Radius = 0.5f;
    public Color GizmosColor = Color.white;
    // Use this for initialization
    void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}
    private void OnDrawGizmos()
    {
        Gizmos.color = GizmosColor;
        // DrawSphere is filled; its size comes from Radius in world units.
        Gizmos.DrawSphere(transform.position, Radius);
    }
}
