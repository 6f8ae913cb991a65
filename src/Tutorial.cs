/*
 * Shows a welcome screen two seconds after a first launch and pauses gameplay for the
 * first-mission tutorial, saving each tutorial's completion as a PlayerPrefs flag.
 */
using UnityEngine;

public class Tutorial : MonoBehaviour {

    public mainmenu _mainMenu;

    public GameObject WelcomeScreen;
    public GameObject GamePlayTutorialScreen;

    public bool isGamePlay = false;

    int isFirstRun;
    int FirstMission;

    void Awake()
    {

        isFirstRun = PlayerPrefs.GetInt("isFirstRun", 0);
        FirstMission = PlayerPrefs.GetInt("FirstMission", 0);

        // A saved 0 means StartTutorialCompleted has not run yet. Invoke calls ShowWelcome by its
        // name, so renaming that method breaks this call.
        if (isFirstRun == 0)
        {
            Invoke("ShowWelcome", 2f);
        }


    }

    public void StartTutorialCompleted()
    {
        PlayerPrefs.SetInt("isFirstRun", 1);
    }


    public void FirstMissionTutorial()
    {
        // A timeScale of 0 freezes scaled-time gameplay while the tutorial screen is open.
        // MissionTutorialCompleted sets it back to 1.
        Time.timeScale = 0;
        GamePlayTutorialScreen.SetActive(true);
    }

    public void MissionTutorialCompleted()
    {
        Time.timeScale = 1;
        PlayerPrefs.SetInt("FirstMission", 1);
    }

    public void ShowWelcome()
    {
        WelcomeScreen.SetActive(true);
    }


}
