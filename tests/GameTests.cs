using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the host as a fresh install (empty PlayerPrefs, time scale 1) and plays
/// through its commands from main_menu.</summary>
public class GameTests
{
    readonly StringWriter output = new StringWriter();

    public GameTests()
    {
        // Deleting the saved file makes Boot's PlayerPrefs.Load start from nothing, so no test
        // sees progress that an earlier test saved.
        File.Delete("PlayerPrefs.txt");
        // fill is static and outlives a test, so a test that set it false would otherwise leave
        // Chartboost empty for the tests after it.
        ChartboostManager.fill = true;
        Console.SetOut(output);
        Program.Boot();
    }

    /// <summary>Runs the commands and returns what they printed.</summary>
    string Play(params string[] commands)
    {
        // Clearing before the commands makes the returned text belong to this call alone; asserts
        // on an earlier call's result are unaffected because that string has already been taken.
        output.GetStringBuilder().Clear();
        foreach (var command in commands) Program.Do(command);
        return output.ToString();
    }

    /// <summary>
    /// The first wait of 0.1 s (5 frames) lets main_menu's components get Start before the level is
    /// chosen; PlayLevel only sets the pending scene, which Engine.Do loads when the command ends,
    /// and the second wait runs GamePlay's Start.
    /// </summary>
    string StartLevel(int level) => Play("wait 0.1", "press Menu PlayLevel " + level, "wait 0.1");

    /// <summary>
    /// First throws when no object has the name, so a misspelled or destroyed object fails the test
    /// at once instead of giving null.
    /// </summary>
    static GameObject Named(string name) => Engine.objects.First(o => o.name == name);

    static T Get<T>(string name) => Named(name).GetComponent<T>();

    static bool Active(string name) => Named(name).activeSelf;

    [Fact]
    public void MainMenuShowsLoadingThenChartboostAndMusic()
    {
        // The loading screen is checked on both sides of 5 s: still up after 4.9 s, gone after 5.1
        // s, when the Chartboost interstitial is shown and AdMob is not.
        var shown = Play("wait 4.9");
        Assert.True(Active("Loading"));
        Assert.Contains("audio: MenuMusic plays menuMusic", shown);
        shown = Play("wait 0.2");
        Assert.False(Active("Loading"));
        Assert.Contains("ad: Chartboost interstitial shown", shown);
        Assert.DoesNotContain("ad: AdMob interstitial shown", shown);
    }

    [Fact]
    public void AdmobShowsAfterLoadingWhenChartboostHasNothingCached()
    {
        // Boot runs again after fill is changed, so main_menu is rebuilt from the start with an
        // empty Chartboost, and AdMob's interstitial is the one that appears.
        ChartboostManager.fill = false;
        Program.Boot();
        var shown = Play("wait 5.1");
        Assert.Contains("ad: AdMob interstitial shown", shown);
        Assert.DoesNotContain("ad: Chartboost interstitial shown", shown);
    }

    [Fact]
    public void LevelSelectionUnlocksButtonsUpToSavedLevel()
    {
        // Setting the value after Boot is enough, because PlayerPrefs is read from memory and
        // level selection reads it only when playButton is pressed: with 3 unlocked, Level3 is
        // usable and Level4 is not.
        PlayerPrefs.SetInt("unlockLevel", 3);
        Play("wait 0.1", "press Menu playButton");
        Assert.False(Active("MainMenuScreen"));
        Assert.True(Active("LevelSelection"));
        Assert.True(Get<Button>("Level3").interactable);
        Assert.False(Get<Button>("Level4").interactable);
        Assert.True(Active("UnlockAll"));
    }

    [Fact]
    public void UnlockAllHiddenOnceEveryLevelIsUnlocked()
    {
        // With all ten levels unlocked, the unlock-all offer is hidden and the last button is
        // usable.
        PlayerPrefs.SetInt("unlockLevel", 10);
        Play("wait 0.1", "press Menu playButton");
        Assert.False(Active("UnlockAll"));
        Assert.True(Get<Button>("Level10").interactable);
    }

    [Fact]
    public void EscapeGoesBackFromSelectionThenQuits()
    {
        // The 6-second wait gets past the loading screen; the first Escape goes back from level
        // selection to the main screen, and only a second Escape quits.
        var shown = Play("wait 6", "press Menu playButton", "key Escape", "wait 0.1");
        Assert.True(Active("MainMenuScreen"));
        Assert.False(Active("LevelSelection"));
        Assert.Contains("ad: AdMob interstitial shown", shown);
        Assert.DoesNotContain("quit", shown);
        Assert.Contains("quit", Play("key Escape", "wait 0.1"));
        Assert.True(Engine.quit);
    }

    [Fact]
    public void MenuLinksOpenTheirPagesAndButtonsClick()
    {
        var shown = Play("wait 0.1", "press Menu moreAppsButton", "press Menu PrivacyPolicyButton", "press Menu OnRateUsMarket",
            "press Menu closeRateUsDialog", "press Menu RemoveAdsButtonPressed", "press Menu unlockAllButtonPressed", "wait 0.1");
        Assert.Contains("url: https://play.google.com/store/apps/developer?id=Example+Studio", shown);
        Assert.Contains("url: http://studio.example/privacy-policy", shown);
        Assert.Contains("url: market://details?id=" + Constant.Package_Name, shown);
        Assert.False(Active("RateUsDialog"));
        // Each of the six presses plays the click sound, so splitting on the phrase gives seven
        // pieces and six matches.
        Assert.Equal(6, shown.Split("plays buttonClickSound").Length - 1);
    }

    [Fact]
    public void PlayLevelShowsLoadingSavesLevelAndLoadsGamePlay()
    {
        // The reference is taken before any command, because Named finds only objects that are
        // still in the scene and this one is checked again after the command that loads GamePlay.
        var loading = Named("Loading");
        Play("wait 5.1", "press Menu playButton");
        Assert.False(loading.activeSelf);
        // The chosen level is saved as Selected_level, and the scene switch happens within this
        // same command.
        var shown = Play("press Menu PlayLevel 4");
        Assert.True(loading.activeSelf);
        Assert.Equal(4, PlayerPrefs.GetInt("Selected_level"));
        Assert.Contains("scene: GamePlay", shown);
    }

    [Fact]
    public void GamePlayReadsLevelsRequestsAdmobAndPlaysMusic()
    {
        // With 5 unlocked and level 3 chosen, the HUD reads back both numbers separately.
        PlayerPrefs.SetInt("unlockLevel", 5);
        var shown = StartLevel(3);
        Assert.Equal(3, Get<GamePlayHud>("HUD").selectedLevel);
        Assert.Equal(5, Get<GamePlayHud>("HUD").unlockedLevel);
        Assert.Contains("ad: AdMob interstitial loaded", shown);
        Assert.Contains("audio: GameplayMusic plays gamePlayMusic", shown);
    }

    [Fact]
    public void LevelOneRunsCutsceneThenPlacesPlayerAndShowsObjective()
    {
        StartLevel(1);
        // Level 1's cutscene ends between 11.8 s and 12 s after StartLevel; until then the player,
        // its UI and the objective dialog stay hidden.
        Play("wait 11.8");
        Assert.False(Active("Player"));
        Assert.False(Active("PlayerUI"));
        Assert.False(Active("ObjectiveDialog"));
        Play("wait 0.2");
        Assert.True(Active("Player"));
        Assert.True(Active("Main Camera"));
        Assert.True(Active("PlayerUI"));
        Assert.False(Active("CutSceneCamera"));
        Assert.True(Active("AfterCutScene"));
        // The player is placed at PlayerStart, which the host put at z 5.
        Assert.Equal(5, Named("Player").transform.position.z);
        Assert.True(Active("ObjectiveDialog"));
        Assert.Equal(Constant.ObjectiveLvl1, Get<Text>("Objective").text);
        Assert.Equal(100, Get<GamePlayHud>("HUD").MaxTIme);
        Play("press HUD CloseObjectiveDialog");
        Assert.False(Active("ObjectiveDialog"));
    }

    [Fact]
    public void LevelEightRunsCutsceneWhileOtherLevelsStartAtOnce()
    {
        // Level 8 also hides the player during its cutscene, while level 2 has the player active
        // at once although the cutscene camera object is still active.
        StartLevel(8);
        Assert.False(Active("Player"));
        Play("wait 12");
        Assert.Equal(Constant.ObjectiveLvl8, Get<Text>("Objective").text);
        Play("press HUD OnHomePressed");
        StartLevel(2);
        Assert.True(Active("Player"));
        Assert.True(Active("CutSceneCamera"));
        Assert.Equal(Constant.ObjectiveLvl2, Get<Text>("Objective").text);
        Assert.Equal(240, Get<GamePlayHud>("HUD").MinTime);
    }

    [Fact]
    public void EnemyHitsSpawnSpoilAndDeathIsCountedThenRemoved()
    {
        StartLevel(2);
        var enemy = Named("Enemy1");
        // From 100, a hit of 60 leaves 40, drops a spoil clone and sends the enemy patrolling; the
        // second hit of 60 kills it, stops its audio, plays "dead" and lowers the level's task
        // count from 2 to 1.
        Play("press Enemy1 applyDamage 60");
        Assert.Equal(40, enemy.GetComponent<HealthManager>().totalHealth);
        Assert.Contains(Engine.objects, o => o.name == "Spoil(Clone)" && o.activeSelf);
        Assert.True(enemy.GetComponent<EnemyShooting_AI>().petroling);
        Assert.Contains("audio: Enemy1 stops", Play("press Enemy1 applyDamage 60"));
        Assert.True(enemy.GetComponent<Animation>().IsPlaying("dead"));
        Assert.Equal(1, Get<LevelConroller2>("LevelController").task);
        // The dead enemy is removed between 3.9 s and 4.1 s after its death.
        Play("wait 3.9");
        Assert.Contains(enemy, Engine.objects);
        Play("wait 0.2");
        Assert.DoesNotContain(enemy, Engine.objects);
    }

    [Fact]
    public void HitsOnDeadEnemyCountNoSecondKill()
    {
        StartLevel(2);
        // Hits on an enemy that is already dead neither lower the task count again nor drop a
        // second spoil.
        Play("press Enemy1 applyDamage 100", "press Enemy1 applyDamage 10", "press Enemy1 explosionDamage 10");
        Assert.Equal(1, Get<LevelConroller2>("LevelController").task);
        Assert.Single(Engine.objects, o => o.name == "Spoil(Clone)");
    }

    [Fact]
    public void ExplosionDamageIgnoredWithinThreeSeconds()
    {
        StartLevel(2);
        // Two explosions 2.9 s apart leave 90, since the second one is ignored; after a further
        // 0.2 s a third one applies and leaves 80.
        Play("press Enemy1 explosionDamage 10", "wait 2.9", "press Enemy1 explosionDamage 10");
        Assert.Equal(90, Get<HealthManager>("Enemy1").totalHealth);
        Play("wait 0.2", "press Enemy1 explosionDamage 10");
        Assert.Equal(80, Get<HealthManager>("Enemy1").totalHealth);
    }

    [Fact]
    public void LastKillRevealsExitTwoSecondsLater()
    {
        StartLevel(2);
        Assert.False(Active("Exit"));
        // The exit appears 2 s after the last kill only: 2.1 s after the first kill it is still
        // hidden, after the second kill it is hidden at 1.9 s and shown by 2.1 s.
        Play("press Enemy1 applyDamage 100", "wait 2.1");
        Assert.False(Active("Exit"));
        Play("press Enemy2 applyDamage 100", "wait 1.9");
        Assert.False(Active("Exit"));
        Play("wait 0.2");
        Assert.True(Active("Exit"));
    }

    [Fact]
    public void LevelWinShowsAdThenSuccessDialogAndUnlocksNext()
    {
        StartLevel(1);
        // The ad shows at once, and the success dialog follows between 0.9 s and 1.1 s later, with
        // the success clip on loop at volume 0.9.
        var shown = Play("press LevelController ShowLevelWin", "wait 0.9");
        Assert.Contains("ad: AdMob interstitial shown", shown);
        Assert.False(Active("LevelComplete"));
        shown = Play("wait 0.2");
        Assert.Contains("audio: SoundManager plays levelSuccessSound (loop True, volume 0.9)", shown);
        Assert.True(Active("LevelComplete"));
        Assert.False(Active("RateUs"));
        // Winning level 1 with nothing unlocked raises unlockLevel to 2, both in PlayerPrefs and
        // in the HUD.
        Assert.Equal(2, PlayerPrefs.GetInt("unlockLevel"));
        Assert.Equal(2, Get<GamePlayHud>("HUD").unlockedLevel);
    }

    [Fact]
    public void ReplayOfAnEarlierLevelUnlocksNothing()
    {
        // With 4 already unlocked, winning level 2 leaves the saved value at 4.
        PlayerPrefs.SetInt("unlockLevel", 4);
        StartLevel(2);
        Play("press LevelController ShowLevelWin", "wait 1.1");
        Assert.True(Active("LevelComplete"));
        Assert.Equal(4, PlayerPrefs.GetInt("unlockLevel"));
    }

    [Fact]
    public void AdsAlternateAdmobAndUnityAcrossWinsAndFails()
    {
        StartLevel(3);
        // The three dialogs show AdMob, then Unity Ads, then AdMob again; the ads counter is read
        // back from PlayerPrefs afterwards.
        Assert.Contains("ad: AdMob interstitial shown", Play("press HUD ShowLevelCompleteDialog"));
        Assert.Contains("ad: Unity Ads shows video", Play("press HUD ShowFailedDialog"));
        var third = Play("press HUD ShowFailedDialog");
        Assert.Contains("ad: AdMob", third);
        Assert.DoesNotContain("Unity Ads", third);
        Assert.Equal(4, PlayerPrefs.GetInt("ads"));
    }

    [Fact]
    public void PlayerDeathShowsFailDialogWithSound()
    {
        StartLevel(2);
        // A hit of 500 kills the player; the ad shows at once and the fail dialog with its sound
        // only between 2.9 s and 3.1 s later.
        var shown = Play("press Player applyDamage 500", "wait 2.9");
        Assert.Contains("ad: AdMob interstitial shown", shown);
        Assert.False(Active("LevelFail"));
        shown = Play("wait 0.2");
        Assert.True(Active("LevelFail"));
        Assert.Contains("plays levelFailSound", shown);
    }

    [Fact]
    public void PauseResumeRestartNextAndHome()
    {
        StartLevel(3);
        Assert.Contains("ad: Unity Ads shows video", Play("press HUD OnPausePressed"));
        // Pausing sets the time scale to 0.0001, not 0, and each way out of the pause (resume,
        // restart, home) puts it back to 1.
        Assert.Equal(0.0001f, Time.timeScale);
        Assert.True(Active("PauseDialog"));
        Play("press HUD OnResumePressed");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Active("PauseDialog"));
        Play("press HUD OnPausePressed");
        Assert.Contains("scene: GamePlay", Play("press HUD OnRestartPressed"));
        Assert.Equal(1, Time.timeScale);
        // Next loads GamePlay again with the level after 3, so the HUD reads 4.
        Assert.Contains("scene: GamePlay", Play("wait 0.1", "press HUD OnNextPressed", "wait 0.1"));
        Assert.Equal(4, Get<GamePlayHud>("HUD").selectedLevel);
        Play("press HUD OnPausePressed");
        Assert.Contains("scene: main_menu", Play("press HUD OnHomePressed"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void RateUsNowOrLaterSavesFlagAndCloses()
    {
        StartLevel(2);
        Play("press HUD ShowLevelCompleteDialog", "wait 1.1");
        Assert.True(Active("RateUs"));
        Assert.Contains("url: market://details?id=" + Constant.Package_Name, Play("press HUD RateUs"));
        Assert.False(Active("RateUs"));
        Assert.True(Constant.GetRateUsStatus());
        // The flag is cleared by hand so the prompt can show again; pressing Later opens no page
        // but still sets the flag.
        PlayerPrefs.SetInt(Constant.RateUs, 0);
        Play("press HUD ShowLevelCompleteDialog", "wait 1.1");
        Assert.DoesNotContain("url:", Play("press HUD RateUsLater"));
        Assert.False(Active("RateUs"));
        Assert.True(Constant.GetRateUsStatus());
    }

    [Fact]
    public void RateUsPromptNeverShownOnceRated()
    {
        Constant.SetRateUsStatus(true);
        StartLevel(2);
        Play("press HUD ShowLevelCompleteDialog", "wait 1.1");
        Assert.True(Active("LevelComplete"));
        Assert.False(Active("RateUs"));
    }

    [Fact]
    public void SoundIdsPlayTheirClipsAfterTheirDelays()
    {
        Play("wait 0.1");
        foreach (var (id, played) in new[] { (0, "buttonClickSound (loop False, volume 1)"), (1, "levelSuccessSound (loop True, volume 0.9)"),
            (2, "levelFailSound (loop False, volume 0.9)"), (4, "RobotConvert (loop False, volume 0.5)"), (8, "flySound (loop False, volume 0.5)"),
            (9, "webthrow (loop False, volume 1)") })
            Assert.Contains("audio: SoundManager plays " + played, Play("press SoundManager PlaySound " + id, "wait 0.1"));
        Assert.Contains("audio: SoundManager stops", Play("press SoundManager PlaySound 3"));
        // Ids 5, 6 and 7 play nothing at once: the crash clip comes about 9 s later, the ambulance
        // clip within the next second and the shout within the two seconds after.
        Assert.DoesNotContain("plays", Play("press SoundManager PlaySound 5", "press SoundManager PlaySound 6", "press SoundManager PlaySound 7", "wait 8.9"));
        Assert.Contains("plays carAccident (loop False, volume 0.5)", Play("wait 0.2"));
        Assert.Contains("plays ambulanc (loop False, volume 0.5)", Play("wait 1"));
        Assert.Contains("plays womanshout (loop False, volume 0.5)", Play("wait 2"));
    }

    [Fact]
    public void SoundOffSkipsEveryClipButStillStopsAndSettingsTakeEffect()
    {
        // Sound is switched off after a looping clip has started, so the next batch proves that no
        // id plays while a stop is still printed.
        Play("wait 0.1", "press SoundManager PlaySound 1", "wait 0.1", "press SoundManager StopSound");
        var shown = Play(Enumerable.Range(0, 10).Select(id => "press SoundManager PlaySound " + id).Append("wait 13").ToArray());
        Assert.DoesNotContain("plays", shown);
        Assert.Contains("audio: SoundManager stops", shown);
        // Sound back on makes a menu button click audible again; music off makes both the gameplay
        // and the menu music stop when their scenes start.
        Assert.Contains("plays buttonClickSound", Play("press SoundManager StartSound", "press Menu playButton", "wait 0.1"));
        Play("press SoundManager StopMusic");
        Assert.Contains("audio: GameplayMusic stops", StartLevel(2));
        Assert.Contains("audio: MenuMusic stops", Play("press HUD OnHomePressed", "wait 0.1"));
    }

    [Fact]
    public void SavedFlagsReadBackWhatWasSet()
    {
        // A fresh install has no rate-us flag; each setter is then read back by its getter, and
        // PuppyAdult is stored as the int 1.
        Assert.False(Constant.GetRateUsStatus());
        Constant.SetPuppiesAdult(true);
        Constant.SetFriend1Status(false);
        Constant.SetFriend2Status(true);
        Constant.SetWifeStatus(true);
        Constant.SetRateUsStatus(true);
        Constant.SetMusicStatus(false);
        Constant.SetSoundStatus(true);
        Assert.Equal(1, PlayerPrefs.GetInt(Constant.PuppyAdult));
        Assert.True(Constant.GetPuppiesAdult());
        Assert.False(Constant.Getfriend1Status());
        Assert.True(Constant.Getfriend2Status());
        Assert.True(Constant.GetWifeStatus());
        Assert.True(Constant.GetRateUsStatus());
        Assert.False(Constant.GetMusicStatus());
        Assert.True(Constant.GetSoundStatus());
        Constant.SetWifeStatus(false);
        Assert.False(Constant.GetWifeStatus());
    }

    [Fact]
    public void EnemyBarsScaleWithAIControllerHealth()
    {
        // The bars follow current over max: 150 of 200 gives a red x scale of 0.75 and a green one
        // of 0.75 − 1 = −0.25; at 0 they are 0 and −1, and y stays 0.1.
        Play("wait 0.1", "press Menu PlayLevel 2", "set AIEnemy maxHealth 200", "wait 0.1");
        Play("set AIEnemy currentHealth 150", "wait 0.1");
        Assert.Equal(new Vector3(0.75f, 0.1f, 0), Named("RedBar").transform.localScale);
        Assert.Equal(new Vector3(-0.25f, 0.1f, 0), Named("GreenBar").transform.localScale);
        Play("set AIEnemy currentHealth 0", "wait 0.1");
        Assert.Equal(new Vector3(0, 0.1f, 0), Named("RedBar").transform.localScale);
        Assert.Equal(new Vector3(-1, 0.1f, 0), Named("GreenBar").transform.localScale);
    }

    [Fact]
    public void LadderLiftsItsParentAndLowersItOnLeaving()
    {
        StartLevel(2);
        var lift = Named("Lift").transform;
        // The lift has not moved 0.8 s after entering the ladder, is partway up at 1.3 s and is at
        // y 3, the ladder's height, by 1.9 s; leaving and waiting 2 s brings it back to 0.
        Play("enter Ladder", "wait 0.8");
        Assert.Equal(0, lift.position.y);
        Play("wait 0.5");
        Assert.InRange(lift.position.y, 0.5f, 2.5f);
        Play("wait 0.6");
        Assert.Equal(new Vector3(0, 3, 0), lift.position);
        Play("exit Ladder", "wait 2");
        Assert.Equal(0, lift.position.y);
    }

    [Fact]
    public void RobotLevelCrashSoundCutsceneSwitchPickingUpAndWin()
    {
        StartLevel(1);
        // In level 1 the crash sound plays between 8.8 s and 9 s after StartLevel.
        Assert.DoesNotContain("carAccident", Play("wait 8.8"));
        Assert.Contains("plays carAccident", Play("wait 0.2"));
        // The objective dialog, once closed, is shown again about a second later.
        Play("wait 3", "press HUD CloseObjectiveDialog", "wait 0.1");
        Assert.False(Active("ObjectiveDialog"));
        Play("wait 1");
        Assert.True(Active("ObjectiveDialog"));
        // Picking up hides the joystick, fly button and walkable robot and shows the picking
        // animation; the pick-up button comes back within 1.1 s.
        Play("press RobotLevel ShowPickingUp");
        Assert.False(Active("JoyStick"));
        Assert.False(Active("FlyingButton"));
        Assert.False(Active("Robotwalkable"));
        Assert.True(Active("RobotPickingAnimated"));
        Assert.False(Active("PickUpButton"));
        Play("wait 1.1", "press RobotLevel ShowLevelWinDialog", "wait 1.1");
        Assert.True(Active("PickUpButton"));
        Assert.True(Active("LevelComplete"));
    }

    [Fact]
    public void DamageOverlayFadesWhileDamagedAndHealthFillerShowsShare()
    {
        StartLevel(2);
        var overlay = Get<Image>("DamageOverlay");
        // While both enemies are flagged as applying damage, the shared overlay's alpha stays
        // above 0.05; once the flags are cleared it drops to 0 and the overlay is turned off.
        Play("set Enemy1 applyingDamage true", "set Enemy1 damageDelay true", "set Enemy2 applyingDamage true", "set Enemy2 damageDelay true", "wait 1");
        Assert.True(overlay.color.a > 0.05f);
        Play("set Enemy1 applyingDamage false", "set Enemy1 damageDelay false", "set Enemy2 applyingDamage false", "set Enemy2 damageDelay false", "wait 0.1");
        Assert.Equal(0, overlay.color.a);
        Assert.False(overlay.gameObject.activeSelf);
        // After a hit of 25 from 100, UpdateHealth sets the filler to 75 / 100 = 0.75.
        Play("press Enemy1 applyDamage 25", "press Enemy1 UpdateHealth");
        Assert.Equal(0.75f, Get<Image>("Enemy1").fillAmount);
    }

    [Fact]
    public void ItemAttributesHaveDistinctValues()
    {
        // Equal counts of names and distinct values mean that no two attributes share a number.
        Assert.Equal(Enum.GetNames(typeof(Invector.ItemManager.vItemAttributes)).Length,
            Enum.GetValues(typeof(Invector.ItemManager.vItemAttributes)).Cast<int>().Distinct().Count());
    }
}
