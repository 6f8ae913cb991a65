using UnityEngine;

/// <summary>
/// Every time the object is enabled, after time seconds it is deactivated, or destroyed when only
/// autoDestroy is set.
/// </summary>
public class autoDeactiveDestroy : MonoBehaviour 
{
	public bool autoDeactive;
	public bool autoDestroy;
	public float time;

	void OnEnable()
	{
		Invoke("doTheThing", time);
	}

	public void doTheThing()
	{
		if(autoDeactive)
		{
			gameObject.SetActive(false);
		}
		else if(autoDestroy)
		{
			Destroy(gameObject);
		}
	}
}
