/*
 * Raises a parent object by height when a Player-tagged collider enters this trigger, and returns
 * it to its starting position when that collider leaves, each after a 0.8 second delay, using
 * iTween moves lasting duration seconds.
 */
using UnityEngine;
using System.Collections;
public class LeatherClimbing : MonoBehaviour {

    public GameObject parent;
	public float height;
	public float duration;

	Vector3 desiredPos;
	Vector3 startingPosition;

	void Start ()
    {
		// Captured once, so the return point stays fixed wherever parent later moves.
		startingPosition = parent.transform.position ;
		// Target is the parent's Start position raised by height, e.g. y 2, height 3 gives 5.
		desiredPos = parent.transform.position + new Vector3 (0, height, 0) ;
	}

    void OnTriggerEnter(Collider collideWith)
    {
        if (collideWith.tag == "Player")
        {
            StartCoroutine(GoUp());
        }
    }

	void OnTriggerExit(Collider collideWith)
    {
		if (collideWith.tag == "Player") 
		{
			StartCoroutine (GoDown ());
		}
	}

	IEnumerator GoDown()
    {
		// Neither coroutine stops the other, so a quick exit and re-entry leaves both delayed
		// moves pending.
		yield return new WaitForSeconds (0.8f) ;

		iTween.MoveTo (parent, startingPosition, duration) ;
	}

	IEnumerator GoUp()
    {
		yield return new WaitForSeconds (0.8f) ;

		iTween.MoveTo (parent, desiredPos, duration) ;
	}
}
