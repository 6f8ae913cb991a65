using UnityEngine;

/// <summary>
/// Draws an editor gizmo in _Color at the object's position: a sphere of radius 0.25, or a cube of
/// side 0.5 when Box is set.
/// </summary>
public class EnemyPint : MonoBehaviour 
{
	public bool Box;
	public Color _Color = Color.yellow;
	void Start ()
	{
	
	}
	
	void Update () 
	{
	
	}


	void OnDrawGizmos()
	{
		Gizmos.color = _Color;
		if(!Box)
			Gizmos.DrawSphere (transform.position, 0.25f);
        else
			Gizmos.DrawCube (transform.position,new Vector3(0.5f,0.5f,0.5f));
	}
}
