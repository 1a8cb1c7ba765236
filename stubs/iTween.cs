// Stand-in for the iTween animation library, not its code: MoveTo alone.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    /// <summary>Moves the object to that position over that many seconds of game time, frame by frame.</summary>
    public static void MoveTo(GameObject target, Vector3 position, float time)
    {
        target.AddComponent<iTween>().StartCoroutine(Move(target.transform, position, time));
    }

    static IEnumerator Move(Transform moved, Vector3 to, float time)
    {
        Vector3 from = moved.position;
        for (float start = Time.time, share = 0; share < 1; )
        {
            share = time > 0 ? Math.Min(1, (Time.time - start) / time) : 1;
            moved.position = new Vector3(from.x + (to.x - from.x) * share, from.y + (to.y - from.y) * share, from.z + (to.z - from.z) * share);
            yield return null;
        }
    }
}
