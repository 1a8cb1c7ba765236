/*
 * Runs the level's start-up and win condition. On Start it disables the player, the main camera
 * and the player UI. For selected levels 1 and 8 it waits 12 seconds of cut scene before switching
 * cameras, and for any other level it places the player and enables control at once. Each
 * EnemyDead call counts task down. At zero or below it activates endPoint after two seconds. Win
 * and fail dialogs are passed on to GamePlayHud.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LevelConroller2 : MonoBehaviour
{

    public Transform PlayerPosition;
    bool islevelWin;
    public GameObject CutScenecamera;
    public GameObject AfterCutScene;
    public GamePlayHud gp;
    public int task;
    public int MaxTask;
    public GameObject endPoint;
    public GameObject Player;
    public Camera PlayerCam;
    public GameObject UIPlayer;

    // Use this for initialization
    void Start()
    {
        // Keeps the starting enemy count before EnemyDead starts lowering task.
        MaxTask = task;
        Player = GameObject.FindGameObjectWithTag("Player");
        PlayerCam = Camera.main;
        UIPlayer = GameObject.FindGameObjectWithTag("PlayerUI");
        // Hides player and UI until the cut scene ends or the non-cut-scene path turns them back
        // on.
        UnActiveControl();
        gp = FindObjectOfType<GamePlayHud>().GetComponent<GamePlayHud>();
        if (gp.selectedLevel == 1)
        {
            // Levels 1 and 8 both use a 12 second cut scene before the player is placed.
            StartCoroutine(SwitchCutScene(12));
        }

        else if (gp.selectedLevel == 8)
        {
            StartCoroutine(SwitchCutScene(12));
        }
        else
        {
            Player.transform.position = PlayerPosition.position;
            gp.ShowObjective();
            ActiveControl();
        }}

    public IEnumerator SwitchCutScene(float time)
    {
        yield return new WaitForSeconds(time);
        CutScenecamera.SetActive(false);
        AfterCutScene.SetActive(true);
        ActiveControl();
        // Player is moved after being re-activated by ActiveControl.
        Player.transform.position = PlayerPosition.position;
        gp.ShowObjective();
    }

    public void ActiveControl()
    {
        // An endPoint left empty in the Inspector is looked up here, so the destination object must
        // then be active when controls are enabled.
        if (endPoint == null)
            endPoint=GameObject.FindGameObjectWithTag("DestinationPoint");
        Player.SetActive(true);
        PlayerCam.gameObject.SetActive(true);
        UIPlayer.SetActive(true);
    }

    public void UnActiveControl()
    {
        Player.SetActive(false);
        PlayerCam.gameObject.SetActive(false);
        UIPlayer.SetActive(false);
    }

    public void ShowLevelWin()
    {
     
        gp.ShowLevelCompleteDialog(); 

    }
    public void showLevelFail()
    {
        gp.ShowFailedDialog();
    }

    public void EnemyDead()
    {
        task--;
        // For example, with task 3 the third kill brings it to 0 and starts the delayed end point;
        // any further kill takes it below zero and starts the coroutine again.
        if(task<=0)
        {
            StartCoroutine(showlevelwin());
        }
    }

    IEnumerator showlevelwin()
    {
        yield return new WaitForSeconds(2);
        if(!islevelWin)
        {
            // Showing the destination object is how the level moves on once all counted enemies
            // are gone.
            endPoint.SetActive(true);
        }    
    }

}
