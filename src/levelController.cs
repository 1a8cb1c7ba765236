/*
 * Runs the level's scripted sequence. On level 1 it asks the Sound-tagged manager for the
 * car-crash sound, which is delayed 9 s, and after 13 s it swaps the cut-scene camera for the
 * playable scene and shows the objective. ShowPickingUp swaps the robot for its picking animation
 * and shows the pick-up button one second later.
 */
using UnityEngine;
using System.Collections;

public class levelController : MonoBehaviour
{
	public GamePlayHud gp;

	public GameObject CutScenecamera,AfterCutScene;

	public GameObject Robotwalkable , RobotPickingAnimated, RobotCarrying,Lyingboy, CarryingBoy;
	public GameObject FinalRobotDestination ;
	public GameObject FlyingButton ,JoyStick,PickUpButton;
	private GameObject SoundManager;


	// Use this for initialization
	void Start ()
	{
		gp = FindObjectOfType<GamePlayHud> ().GetComponent<GamePlayHud> ();
		// On level 1 this object must exist and carry a SoundManager, or the PlaySound call below
		// fails.
		SoundManager = GameObject.FindGameObjectWithTag("Sound");
		if (gp.selectedLevel == 1) {
		SoundManager.GetComponent<SoundManager>().PlaySound (5);
		StartCoroutine (SwitchCutScene(13));
		}

	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}


	public void ShowPickingUp ()
	{
		JoyStick.SetActive (false);
		FlyingButton.SetActive (false);
		Robotwalkable.SetActive (false);
		RobotPickingAnimated.SetActive (true);
		StartCoroutine (SwitchBoys ());
	}

	public void ShowLevelWinDialog ()
	{
		gp.ShowLevelCompleteDialog ();
	}
		

	IEnumerator SwitchBoys ()
	{
		yield return new WaitForSeconds (1);
		PickUpButton.SetActive (true);
	}

	IEnumerator SwitchCutScene(float time)
	{
		yield return new WaitForSeconds (time);
		CutScenecamera.SetActive (false);
		AfterCutScene.SetActive (true);
		gp.ShowObjective ();
	}
}
