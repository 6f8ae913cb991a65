/*
 * Loads scene build index 1 in the background and fills a loading bar with its progress.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class videoplayerIn : MonoBehaviour {

    public Image SceneLoadingBar;
    public GameObject loadimgeImage;


    bool videoStarted;
    bool loadingScene;
    bool ok;

    AsyncOperation operation;




    void Start () {


        StartCoroutine("loadAsync");




    }

    void LateUpdate()
    {

    }

    public void loadScene()
    {
        operation.allowSceneActivation = true;
    }

    IEnumerator loadAsync()
    {
        operation = SceneManager.LoadSceneAsync(1);
        operation.allowSceneActivation = true;

        // Yielding a bool only waits one frame, so the bar updates once per frame. The loop stops
        // at 0.9, where loading ends and scene activation begins, and the bar is then set to full.
        while (operation.progress < 0.9f)
        {
            yield return operation.isDone;
            SceneLoadingBar.fillAmount = operation.progress;
        }

        SceneLoadingBar.fillAmount = 1;


    }



    public void skip()
    {
        loadScene();
    }
}
