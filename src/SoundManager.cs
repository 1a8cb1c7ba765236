/*
 * Plays sound effects by numeric ID through one shared AudioSource, and stores the sound and
 * menu-music on/off flags in PlayerPrefs. PlaySound maps each ID to a clip, delay, loop flag and
 * volume, and passes them to the PlaySoundWithDelay coroutine. ID 3 instead cancels pending clips
 * and stops the source. The object survives scene loads, so later scenes can still call it.
 */
using UnityEngine;
using System.Collections;

public class SoundManager : MonoBehaviour
{

	public AudioClip levelSuccessSound;
	public AudioClip levelFailSound;
	public AudioClip RobotConvert;
	public AudioClip carAccident, womanshout, ambulanc, flySound, webthrow;
	public AudioClip buttonClickSound;
	public AudioClip menuMusic;
	public AudioClip gamePlayMusic;

	public AudioSource SoundAudioSource;

	public AudioSource SoundAudioSourceAnimal;

	void Start ()
	{
		// Keeps the manager, and any delayed clips it is still waiting to play, alive when a new
		// scene loads.
		DontDestroyOnLoad (gameObject);
		PlayerPrefs.Save ();
	}

	public void PlaySound (int pSoundID)
	{
		// When this returns true, every case but the stop is skipped.
		if (Constant.GetSoundStatus () && pSoundID != 3) {
			return;
		}

		switch (pSoundID) {
		
		case 0:
			StartCoroutine (PlaySoundWithDelay (SoundAudioSource, buttonClickSound, 0, false, 1f));
			break;

		case 1:
			StartCoroutine (PlaySoundWithDelay (SoundAudioSource, levelSuccessSound, 0, true, 0.9f));
			break;

		case 2:
			StartCoroutine (PlaySoundWithDelay (SoundAudioSource, levelFailSound, 0, false, 0.9f));
			break;

		case 3:
			// Pending delayed clips are cancelled too.
			StopAllCoroutines ();
			SoundAudioSource.GetComponent<AudioSource> ().Stop ();
			break;
		 case 4:
			StartCoroutine (PlaySoundWithDelay (SoundAudioSource,RobotConvert, 0, false, 0.5f));
			break;
		case 5:
			// Delays are in seconds. Every clip plays on the same source, so a clip that starts
			// later replaces the one playing. IDs 5 and 6 sent together play the crash at 9 s,
			// then the shout cuts it off at 12 s.
			StartCoroutine (PlaySoundWithDelay (SoundAudioSource,carAccident, 9, false, 0.5f));
			break;
		case 6:
			StartCoroutine (PlaySoundWithDelay (SoundAudioSource,womanshout, 12, false, 0.5f));
			break;
		case 7:
			StartCoroutine (PlaySoundWithDelay (SoundAudioSource,ambulanc, 10, false, 0.5f));
			break;
		case 8:
			StartCoroutine (PlaySoundWithDelay (SoundAudioSource,flySound, 0, false, 0.5f));
			break;
		case 9:
			StartCoroutine (PlaySoundWithDelay (SoundAudioSource,webthrow, 0, false, 1f));
			break;
		}


	}

	public void StopMusic ()
	{
		// StopMusic and StopSound write 1 and StartSound writes 0. These methods only store and
		// save the flag; they stop nothing that is already playing.
		PlayerPrefs.SetInt (Constant.MenuMusic, 1);
		PlayerPrefs.Save ();
	}

	public void StopSound ()
	{
		PlayerPrefs.SetInt (Constant.Sound, 1);
		PlayerPrefs.Save ();
	}

	public void StartSound ()
	{
		PlayerPrefs.SetInt (Constant.Sound, 0);
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// Waits pDelay seconds, then sets the clip, loop flag and volume on the source and starts it.
	/// </summary>
	IEnumerator PlaySoundWithDelay (AudioSource Sound, AudioClip pSound, float pDelay, bool pLooped, float pVolume)
	{
		yield return new WaitForSeconds (pDelay);
		Sound.GetComponent<AudioSource> ().clip = pSound;
		Sound.GetComponent<AudioSource> ().loop = pLooped;
		Sound.GetComponent<AudioSource> ().volume = pVolume;
		Sound.GetComponent<AudioSource> ().Play ();

	}
}
