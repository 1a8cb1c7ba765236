/*
 * Drives the main menu and level selection screens. Awake resets time scale. Start requests
 * interstitials from AdMob and Chartboost, plays the menu music only when
 * Constant.GetMusicStatus() returns false, and shows the loading screen for five seconds before
 * showing an interstitial. The inLevelSelection flag decides whether Escape quits the app or
 * returns to the main menu. Level buttons are enabled up to the saved "unlockLevel" count, and
 * PlayLevel stores the chosen level under "Selected_level" before loading the gameplay scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Menus_Script_Handler : MonoBehaviour
{

    public GameObject PlayButton;
    public GameObject RateUSDialog;
    public GameObject RemoveAdsButton;
    public GameObject loadingScreenObject;
    public GameObject main_menu_screen;
    public GameObject level_selection;
    public GameObject unlockAllButton;
    public Sprite tic;
    public GameObject[] level;
    public int playerPrefUnlockValue;
    public bool inLevelSelection;
    public bool enableHints_loadingScreen;
    GameObject SoundManager;
    public GameObject MenuMusic;

    void Awake()
    {
        // Time scale is set back to 1 here, so the menu runs at normal speed even if it was
        // changed elsewhere before this scene loaded.
        Time.timeScale = 1;
    }

    // Use this for initialization
    void Start()
    {
        FindObjectOfType<AdmobManager>().RequestInterstitial();
        SoundManager = GameObject.FindGameObjectWithTag("Sound");
        // Music plays only when the stored status is false, and is stopped otherwise.
        if (!Constant.GetMusicStatus())
        {
            MenuMusic.GetComponent<AudioSource>().Play();
        }
        else
        {
            MenuMusic.GetComponent<AudioSource>().Stop();
        }
        ChartboostManager.RequestInterstitial();

        StartCoroutine(loadScreenDisplay());



    }





    IEnumerator loadScreenDisplay()
    {

        loadingScreenObject.SetActive(true);//Loading screen is activated..

        // The interstitials requested in Start have these 5 seconds to load before one is shown.
        yield return new WaitForSeconds(5);

        loadingScreenObject.SetActive(false);//Loading screen is deactivated... 

        // Chartboost is used only when it has a cached interstitial; otherwise AdMob's is shown.
        if (ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.Default))
        {
            ChartboostManager.ShowChartboostInterstital();
        }
        else
            FindObjectOfType<AdmobManager>().ShowInterstitial();

    }



    void Update()
    {
        // Escape quits from the main menu but only goes back one screen from level selection.
        if (!inLevelSelection)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                Application.Quit();
            }
        }

        else
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                backButton();
            }
        }


    }



    public void moreAppsButton()
    {
        // Every button handler plays sound index 0 from the object tagged "Sound" as click
        // feedback.
        SoundManager.GetComponent<SoundManager>().PlaySound(0);
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }

    public void PrivacyPolicyButton()
    {
        SoundManager.GetComponent<SoundManager>().PlaySound(0);
        Application.OpenURL("http://studio.example/privacy-policy");
    }

    public void OnRateUsMarket()
    {
        SoundManager.GetComponent<SoundManager>().PlaySound(0);

        Application.OpenURL("market://details?id=" + Constant.Package_Name);
    }

    public void RemoveAdsButtonPressed()
    {
        SoundManager.GetComponent<SoundManager>().PlaySound(0);
    }


    public void closeRateUsDialog()
    {
        SoundManager.GetComponent<SoundManager>().PlaySound(0);
        RateUSDialog.SetActive(false);
    }


    public void playButton()
    {
        SoundManager.GetComponent<SoundManager>().PlaySound(0);
        main_menu_screen.SetActive(false);
        level_selection.SetActive(true);
        inLevelSelection = true;
        level_selection_initaliztion();

    }

    /// <summary>
    /// It will check the level number and change level state accordingly..
    /// </summary>
    public void level_selection_initaliztion()
    {
        Time.timeScale = 1;
        // Without a default, a missing key reads as 0 here, so the unlock-all button stays visible
        // on a fresh save.
        if (PlayerPrefs.GetInt("unlockLevel") >= level.Length)
        {
            unlockAllButton.SetActive(false);
        }
        levelCheck();
    }


    public void levelCheck()
    {
        // Defaults to 1 so the first level is playable on a fresh save; a value of 3 enables
        // level[0] to level[2].
        playerPrefUnlockValue = PlayerPrefs.GetInt("unlockLevel", 1);
        for (int i = 0; i < playerPrefUnlockValue; i++)
        {
            // Only enables buttons; buttons past the unlocked count keep whatever interactable
            // state they had.
            level[i].GetComponent<Button>().interactable = true;
        }
    }


    public void PlayLevel(int levelNumber)
    {
        SoundManager.GetComponent<SoundManager>().PlaySound(0);
        loadingScreenObject.SetActive(true);
        // Saves the choice so the gameplay scene can read which level to start.
        PlayerPrefs.SetInt("Selected_level", levelNumber);
        Application.LoadLevel(Constant.GameplayScreen);
    }
    public void backButton()
    {
        // Leaving level selection by button or Escape also shows an AdMob interstitial.
        FindObjectOfType<AdmobManager>().ShowInterstitial();
        main_menu_screen.SetActive(true);
        level_selection.SetActive(false);
        inLevelSelection = false;

    } //Backbutton..



    public void unlockAllButtonPressed()
    {

        SoundManager.GetComponent<SoundManager>().PlaySound(0);
    }
}
