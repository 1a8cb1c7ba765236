using UnityEngine;

// The game's enemy script, with only what the other scripts use of it.
public class EnemyShooting_AI : MonoBehaviour
{
    public bool petroling;
}
