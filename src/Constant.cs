/*
 * Holds game-wide values as mutable static fields and wraps PlayerPrefs so that boolean flags
 * persist between sessions. The static fields live only while the process runs and take their
 * initializer values again on each launch. The Set/Get pairs instead write and read an int under a
 * key taken from the string fields. GamePlayHud reads the objective strings, scene names and the
 * music and rate-us flags from here. Changing a key string here therefore changes which stored
 * value those readers see.
 */
using UnityEngine;

public static class Constant
{
    public static int currentLevel = 1;
    public static int totalLevel = 30;
    public static int totalEpisodeLevel = 10;
    public static int NumberOfLeveUnlock = 1;
    /// <summary>
    /// These strings hold names rather than game data. The ones passed to PlayerPrefs below act as
    /// storage keys, so renaming a value leaves anything saved under the old key unread, and the
    /// matching getter returns false.
    /// </summary>
    public static string level="Level";
    public static string Episode= "Episode";

	public static string XP = "PlayerXP";
	public static string MaxXP = "MaxXp";
	public static string PlayerLevel = "PlayerLevel";

	public static string Friend1="friend1";
	public static string Friend2="friend2";
	public static string Wife="Wife";
	public static string PuppyCount="Puppies";
	public static string PuppyAdult="Adult";

	public static string MenuMusic="MenuMusic";
	public static string GamePlayMusic="GamePlayMusic";
	public static string Sound="Sound";
	public static string RateUs="RateUs";

	public static string PlayerCoins = "Coins";
	public static string PlayerEnergy ="PlayerEnergy";
	public static string EnergyTime = "sysString";
	public static string EnergyTimeInSeconds = "TimerInSeconds";

	/// <summary>
	/// GameplayScreen is the scene name GamePlayHud passes to Application.LoadLevel on restart and
	/// next, so it has to match a scene included in the build.
	/// </summary>
	public static string HomeScreen = "MainMenu";
	public static string GameplayScreen = "GamePlay";
	public static string LoadingScreen = "Loading";


	public static bool IsPuppyHave = false;
    /// <summary>
    /// Selected_Level is separate from the "Selected_level" PlayerPrefs key that GamePlayHud reads
    /// in Awake. OnNextPressed bumps both, but writing one never updates the other.
    /// </summary>
    public static int Selected_Level;
	public static float xp;
	public static float Currenthealth;
	public static float maxHealth;

	public static int EnemyTaskLevelBase =0;

	public static string Tip1 ="Tip: Hunt if needed to get food. Find water and fullfil your thirst.";
	public static string Tip2 ="Tip: Keep collecting your food and drink water when required.";
	public static string Tip3 ="Tip: Maintain your energy & thirst as this is the key to survive.";

	/// <summary>
	/// GamePlayHud.ShowObjective picks objective texts 1 to 10 by the stored selected level. Texts
	/// 11 to 15 are not read by that method.
	/// </summary>
	public static string ObjectiveLvl1 ="Someone Captured the Castle, everything is in their control and you Are now Out Of Cell Kill The Enemy Infront Of You";
	public static string ObjectiveLvl2 ="Kill Your Enemies and Find a sword hidden somewhere.";
	public static string ObjectiveLvl3 ="A Shield is hidden somewhere, go and find.";
	public static string ObjectiveLvl4 ="Enemies are Searching For You Be Carefull While Killing Them. Find a way to go out.";
	public static string ObjectiveLvl5 ="Princess is in trouble, go and save her.";
	public static string ObjectiveLvl6 ="That was a clone of princess, go and find some more powerfull weapons.";
	public static string ObjectiveLvl7 ="Princess is calling for help, you are the one, the only hope left. ";
	public static string ObjectiveLvl8 ="WellDone Agent Now Your Companion Is Also With You Go Outside And find a swicth to unlock doors.";
	public static string ObjectiveLvl9 ="WellDone, Go a find some more powerful weapons. You will soon find an Axe.";
	public static string ObjectiveLvl10 ="Take Your Weapons And Kill All the Enemies.";

	public static string ObjectiveLvl11 = "Princess is looking for someone. Go and help her.";
	public static string ObjectiveLvl12 = "King's Special sword has been spoted somewhere near. Go and get as soon as possible.";
	public static string ObjectiveLvl13 = "Go and search for King and Queen, no one seen them. Where they are?";
	public static string ObjectiveLvl14 = "Near is a place which is locked, Possibly king is there.";
	public static string ObjectiveLvl15 = "King and Queen are in big trouble, Save them from these beasts.";
	
	
	/// <summary>
	/// GamePlayHud.RateUs appends Package_Name to the store URL it opens, so it has to equal the
	/// application identifier for the link to reach the right listing.
	/// </summary>
	public static string Package_Name = "com.obdavio.superninja.warrior.shadowbattle.heroassassin";
	
	
	public static string InApp_Package01 ="coins2000";
	public static string InApp_Package02 ="coins4000";
	public static string InApp_Package03 ="coins6000";
	public static string InApp_Package04 ="coins10000";
	public static string InApp_Package05 ="coins20000";
	public static string InApp_Package06 ="coins50000";
	
	public static string InApp_Package07 ="unlocklevels";
	public static string InApp_Package08 ="unlockepisode1";
	public static string InApp_Package09 ="unlockepisode2";
	public static string InApp_Package10 ="unlockepisode3";
	
	public static string InApp_Package11 ="removeads";


	public static int MaxEnergy = 7;
	public static int NextLevelUnlockValue = 1500;
	public static int EnergyRefillValue = 1000;

	

	public static float CurrentXP = 0.0f;
	public static float MaxXp;
	public static int Playerlevel;
	public static int LevelBaseCoins = 0;
	public static int Energy;


	public static int HenTaskToKill =0;
	public static int RabitTaskToKill =0;
	public static int SheepTaskToKill=0;
	public static int StagTaskToKill=0;
	public static int ZebraTaskToKill=0;
	public static int CowTaskToKill=0;
	public static int crocodileTaskToKill=0;
	public static int WolfTaskToKill=0;
	public static int BearTaskToKill=0;
	public static int ElephantTaskToKill=0;
	public static int RhinoTaskToKill=0;
	public static int FoxTaskToKill=0;
	public static int PantherTaskToKill=0;
	public static int LionTaskToKill=0;
	
	
	public static int puppyCount =0;
	public static int DogAttack = 20;

	public static float PlayerCurrentXP;
	
	/// <summary>
	/// GamePlayHud.OnNextPressed sets Isnext to true just before the gameplay scene reloads.
	/// Because it is static, the value survives that scene load.
	/// </summary>
	public static bool Isnext=false;

	public static bool IsAdDisplayed ;
	
	public static bool IsNeXtLevelUnlock =false;
	
	public static string CurrentScene;
	
	public static bool IsFirstTimeEnergyDeduct =false;
	
	
	
	public static bool IsWaterDrank=false;
	
	
	
	public static bool IsDialogShow=false;

	public static int TotalEnemyToKIll;
	public static bool isPlayerAttack;
	public static bool IsPlayerCanMove;


	/// <summary>
	/// Stores the flag as 1 for true and 0 for false under the PuppyAdult key. Every Set method
	/// below uses the same 1/0 convention, and the value persists through PlayerPrefs rather than
	/// through the static fields.
	/// </summary>
	public static void SetPuppiesAdult( bool state)
	{
		PlayerPrefs.SetInt(Constant.PuppyAdult, state == true ? 1 : 0);
	}
	
	/// <summary>
	/// Returns true only when exactly 1 is stored. A key that was never written reads as GetInt's
	/// default 0 and yields false, as does any other number stored under the key.
	/// </summary>
	public static bool GetPuppiesAdult()
	{
		int val=PlayerPrefs.GetInt(Constant.PuppyAdult);
		
		if (val == 1)
		{
			return true;
		}
		return false;
	}




	/// <summary>
	/// Friend1, Friend2 and Wife each keep their own 1/0 key and use the same read rule as
	/// GetPuppiesAdult.
	/// </summary>
	public static void SetFriend1Status( bool state)
	{
		PlayerPrefs.SetInt(Constant.Friend1, state == true ? 1 : 0);
	}
	
	public static bool Getfriend1Status()
	{
		int val=PlayerPrefs.GetInt(Constant.Friend1);
		
		if (val == 1)
		{
			return true;
		}
		return false;
	}


	public static void SetFriend2Status( bool state)
	{
		PlayerPrefs.SetInt(Constant.Friend2, state == true ? 1 : 0);
	}
	
	public static bool Getfriend2Status()
	{
		int val=PlayerPrefs.GetInt(Constant.Friend2);
		
		if (val == 1)
		{
			return true;
		}
		return false;
	}

	public static void SetWifeStatus( bool state)
	{
		PlayerPrefs.SetInt(Constant.Wife, state == true ? 1 : 0);
	}
	
	public static bool GetWifeStatus()
	{
		int val=PlayerPrefs.GetInt(Constant.Wife);
		
		if (val == 1)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// The music flag lives under the MenuMusic key. GamePlayHud.Start plays gameplay music when
	/// this reads false and stops it when it reads true, so a fresh install with no stored key
	/// starts with music on.
	/// </summary>
	public static void SetMusicStatus( bool state)
	{
		PlayerPrefs.SetInt(Constant.MenuMusic, state == true ? 1 : 0);
	}
	
	public static bool GetMusicStatus()
	{
		int val=PlayerPrefs.GetInt(Constant.MenuMusic);
		
		if (val == 1)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// The sound flag follows the same 1/0 convention under its own Sound key.
	/// </summary>
	public static void SetSoundStatus( bool state)
	{
		PlayerPrefs.SetInt(Constant.Sound, state == true ? 1 : 0);
	}
	
	public static bool GetSoundStatus()
	{
		int val=PlayerPrefs.GetInt(Constant.Sound);
		
		if (val == 1)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// The rate-us flag becomes true both when the player rates and when they pick later. Once it
	/// is true, GamePlayHud no longer shows the rate prompt after level 2 is completed.
	/// </summary>
	public static void SetRateUsStatus( bool state)
	{
		PlayerPrefs.SetInt(Constant.RateUs, state == true ? 1 : 0);
	}
	
	public static bool GetRateUsStatus()
	{
		int val=PlayerPrefs.GetInt(Constant.RateUs);
		
		if (val == 1)
		{
			return true;
		}
		return false;
	}

	

	
}
