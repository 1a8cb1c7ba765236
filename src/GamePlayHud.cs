/*
 * Drives the in-level HUD: it reads the selected and unlocked level from PlayerPrefs, shows the
 * level objective with its timer values, and opens the pause, win, fail and rate prompts from UI
 * buttons. Win and fail each run a coroutine that first shows an ad, alternating between
 * AdmobManager and UnityAds through a persisted "ads" counter, then waits before opening the
 * dialog. Button handlers play a click through the SoundManager object found in Start, so they
 * assume Start has already run. Scene changes go through Application.LoadLevel and reset
 * Time.timeScale, which pause sets near zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GamePlayHud : MonoBehaviour
{

    private int SelectedLevel;

    public GameObject PauseDialog;
    public GameObject LevelComplete;
    public GameObject LevelFail;

    public GameObject rateUs;


    public GameObject Objectivedialog;

    public Text Objective;

    private bool isLevelComplete;

    private GameObject SoundManager;
    public GameObject GameplayMusic;

    /// <summary>
    /// selectedLevel and unlockedLevel mirror the "Selected_level" and "unlockLevel" PlayerPrefs
    /// keys, and both default to 1 when the key is absent.
    /// </summary>
    public int  selectedLevel ;
    public int unlockedLevel;

	public Image TimerFiller;
	/// <summary>
	/// ShowObjective always sets MaxTIme and MinTime together, to the same value for a given level.
	/// </summary>
	public float MaxTIme;
	public float MinTime;
	private bool isLevelfail;
	public bool IsCutScene;

    

	/// <summary>
	/// Awake runs before Start, so the level values are loaded before ShowObjective can use them.
	/// timeScale is set to 1 here because it carries over between scene loads and may still hold a
	/// pause value.
	/// </summary>
	void Awake()
	{

		selectedLevel= PlayerPrefs.GetInt("Selected_level",1);
        unlockedLevel = PlayerPrefs.GetInt("unlockLevel", 1);
        Time.timeScale = 1;
	}
   
    /// <summary>
    /// Chooses the objective text and timer values by selectedLevel; level 2, for example, sets
    /// both MaxTIme and MinTime to 240 and shows ObjectiveLvl2. For any value outside 1 to 10 no
    /// branch matches, so the dialog stays closed and the timer fields keep whatever they held.
    /// </summary>
    public void ShowObjective()
    {
        if (selectedLevel == 1)
        {
			MaxTIme =100;
			MinTime = 100;

            Objectivedialog.SetActive(true);
            Objective.text = Constant.ObjectiveLvl1;
        }
        else if (selectedLevel == 2)
        {
			MaxTIme =240;
			MinTime = 240;
            Objectivedialog.SetActive(true);
            Objective.text = Constant.ObjectiveLvl2;
        }
        else if (selectedLevel == 3)
        {
			MaxTIme =120;
			MinTime = 120;
            Objectivedialog.SetActive(true);
            Objective.text = Constant.ObjectiveLvl3;
        }
        else if (selectedLevel == 4)
        {
			MaxTIme =120;
			MinTime = 120;
            Objectivedialog.SetActive(true);
            Objective.text = Constant.ObjectiveLvl4;
        }
        else if (selectedLevel == 5)
        {
			MaxTIme =240;
			MinTime = 240;
            Objectivedialog.SetActive(true);
            Objective.text = Constant.ObjectiveLvl5;
        }
        else if (selectedLevel == 6)
        {
			MaxTIme =180;
			MinTime = 180;
            Objectivedialog.SetActive(true);
            Objective.text = Constant.ObjectiveLvl6;
        }
        else if (selectedLevel == 7)
        {
			MaxTIme =240;
			MinTime = 240;
            Objectivedialog.SetActive(true);
            Objective.text = Constant.ObjectiveLvl7;
        }
        else if (selectedLevel == 8)
        {
			MaxTIme =120;
			MinTime = 120;
            Objectivedialog.SetActive(true);
            Objective.text = Constant.ObjectiveLvl8;
        }
        else if (selectedLevel == 9)
        {
			MaxTIme =240;
			MinTime = 240;
            Objectivedialog.SetActive(true);
            Objective.text = Constant.ObjectiveLvl9;
        }
        else if (selectedLevel == 10)
        {
			MaxTIme =240;
			MinTime =240;
            Objectivedialog.SetActive(true);
            Objective.text = Constant.ObjectiveLvl10;
        }
       
    }

    /// <summary>
    /// Closing the objective sets IsCutScene and restores timeScale to 1. The click sound needs
    /// SoundManager, which Start finds by the "Sound" tag.
    /// </summary>
    public void CloseObjectiveDialog()
    {
        SoundManager.GetComponent<SoundManager>().PlaySound(0);
        IsCutScene = true;
        Time.timeScale = 1;
        Objectivedialog.SetActive(false);
      

    }




	// Use this for initialization
	void Start () {
		// Requests an interstitial when the scene starts. ShowLevelComplete and ShowDialog later
		// call ShowInterstitial through the same FindObjectOfType lookup.
		FindObjectOfType<AdmobManager>().RequestInterstitial();
        
        SoundManager = GameObject.FindGameObjectWithTag("Sound");
        
        // Music plays when the stored MenuMusic flag reads false, which is also what it reads
        // before the key has ever been set.
        if (!Constant.GetMusicStatus())
        {
            GameplayMusic.GetComponent<AudioSource>().Play();
        }
        else
        {
            GameplayMusic.GetComponent<AudioSource>().Stop();
        }
    }
	
	// Update is called once per frame
	void Update () 
    {
		
	}

    public void ShowLevelCompleteDialog()
    {
		isLevelfail = true;
		StartCoroutine(ShowLevelComplete());

    }

	/// <summary>
	/// The ad choice alternates on the persisted "ads" counter, which starts at 1. On 1, which is
	/// odd, an interstitial shows and 2 is stored; next time 2 is even, so a UnityAds video shows
	/// and 3 is stored. Both branches add 1, and ShowDialog shares the counter, so the alternation
	/// runs across wins, fails and restarts.
	/// </summary>
	IEnumerator ShowLevelComplete(){

		if(PlayerPrefs.GetInt("ads",1)%2 ==1)
		{
			FindObjectOfType<AdmobManager>().ShowInterstitial();
			PlayerPrefs.SetInt("ads",PlayerPrefs.GetInt("ads",1) + 1);
			
		}
		else
		{
			GameObject.Find("UnityAds").GetComponent<UnityAds>().ShowAd("video");
			PlayerPrefs.SetInt("ads",PlayerPrefs.GetInt("ads",1) + 1);
			
		}

		// WaitForSeconds uses scaled time, so this one-second delay stretches whenever timeScale
		// is below 1.
		yield return new WaitForSeconds(1);
		SoundManager.GetComponent<SoundManager>().PlaySound(1);
		if (selectedLevel ==2 && Constant.GetRateUsStatus() == false)
		{
			rateUs.SetActive(true);

		}
		LevelComplete.SetActive(true);
		
		// The next level unlocks only when the level just won is the highest unlocked one. Winning
		// level 3 with unlockLevel 3 stores 4, while replaying level 2 with unlockLevel 4 changes
		// nothing.
		if (PlayerPrefs.GetInt("Selected_level",1) == PlayerPrefs.GetInt("unlockLevel",1))
		{
			PlayerPrefs.SetInt("unlockLevel",PlayerPrefs.GetInt("unlockLevel",1) + 1);
			unlockedLevel = PlayerPrefs.GetInt("unlockLevel",1);
		}

	}

    public void ShowFailedDialog()
    {
		isLevelfail = true;
		StartCoroutine(ShowDialog());
    }

	/// <summary>
	/// Uses the same alternating ad choice and shared "ads" counter as ShowLevelComplete, then
	/// waits two seconds before opening the fail dialog.
	/// </summary>
	IEnumerator ShowDialog(){
		
		if(PlayerPrefs.GetInt("ads",1)%2 ==1)
		{
			FindObjectOfType<AdmobManager>().ShowInterstitial();
			PlayerPrefs.SetInt("ads",PlayerPrefs.GetInt("ads",1) + 1);
			
		}
		else
		{
			GameObject.Find("UnityAds").GetComponent<UnityAds>().ShowAd("video");
			PlayerPrefs.SetInt("ads",PlayerPrefs.GetInt("ads",1) + 1);
			
		}


		yield return new WaitForSeconds(2f);
		SoundManager.GetComponent<SoundManager>().PlaySound(2);
		LevelFail.SetActive(true);
		
	}
        
	

    public void OnRestartPressed()
    {
        SoundManager.GetComponent<SoundManager>().PlaySound(0);
        // Restart clears the static PlayerCurrentXP and resets timeScale, since both outlive the
        // scene reload.
        Constant.PlayerCurrentXP=0;
        Time.timeScale =1;
        PauseDialog.SetActive(false);
        Application.LoadLevel(Constant.GameplayScreen);
    }

    public void OnHomePressed()
    {
        SoundManager.GetComponent<SoundManager>().PlaySound(0);
        Time.timeScale = 1;
        PauseDialog.SetActive(false);
        Application.LoadLevel("main_menu");
        
    }

    /// <summary>
    /// Advances both the static Selected_Level and the stored "Selected_level". The reloaded
    /// scene's Awake reads only the stored one, so that write decides the next objective. Going
    /// from 10 to 11 reaches a value ShowObjective has no branch for.
    /// </summary>
    public void OnNextPressed()
    {

        SoundManager.GetComponent<SoundManager>().PlaySound(0);
        Constant.Isnext = true;
        Constant.Selected_Level += 1;
        PlayerPrefs.SetInt("Selected_level", PlayerPrefs.GetInt("Selected_level", 1) + 1);
        Application.LoadLevel(Constant.GameplayScreen);
        
    }

    public void OnPausePressed()
    {
        SoundManager.GetComponent<SoundManager>().PlaySound(0);
        GameObject.Find("UnityAds").GetComponent<UnityAds>().ShowAd("video");

        // timeScale gets a tiny positive value rather than 0, so scaled time still advances,
        // extremely slowly, while the pause dialog is open.
        Time.timeScale = 0.0001f;
        PauseDialog.SetActive(true);
    }
    public void OnResumePressed()
    {
        SoundManager.GetComponent<SoundManager>().PlaySound(0);
        Time.timeScale = 1;
        PauseDialog.SetActive(false);

        
    }

    public void OnBackPressed()
    {
        SoundManager.GetComponent<SoundManager>().PlaySound(0);



    }

    /// <summary>
    /// Marks rate-us as done before opening the store page built from Package_Name, so the prompt
    /// after level 2 does not appear again.
    /// </summary>
    public void RateUs()
    {
        SoundManager.GetComponent<SoundManager>().PlaySound(0);
        rateUs.SetActive(false);
        Constant.SetRateUsStatus(true);
        Application.OpenURL("market://details?id=" + Constant.Package_Name);

    }
    /// <summary>
    /// Choosing later sets the same flag as rating, so it also stops the prompt permanently.
    /// </summary>
    public void RateUsLater()
    {
        SoundManager.GetComponent<SoundManager>().PlaySound(0);
        rateUs.SetActive(false);
        Constant.SetRateUsStatus(true);
   
    }
}
