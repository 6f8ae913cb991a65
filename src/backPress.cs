using UnityEngine;
using ControlFreak2;

/// <summary>
/// Quits the application when Escape is released through CF2Input, but only if isBackPressExit is
/// set.
/// </summary>
public class backPress : MonoBehaviour 
{
	public bool isBackPressExit;

	void Start()
	{
	}

	void LateUpdate () 
	{
		if(CF2Input.GetKeyUp(KeyCode.Escape) && isBackPressExit)
		{
			Application.Quit();
		}
	}
}
