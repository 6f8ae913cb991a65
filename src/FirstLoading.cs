using UnityEngine;
using UnityEngine.SceneManagement;

public class FirstLoading : MonoBehaviour
{
    // Use this for initialization
    void Start ()
    {
        // Build index 1 is loaded asynchronously, and this scene stays shown until it is ready.
        SceneManager.LoadSceneAsync(1);
	}

    // Update is called once per frame
    void Update ()
    {
		
	}
}
