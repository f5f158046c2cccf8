/*
 * Holds per-slot flags that the game managers' CheckCircles methods read and write.
 */
using UnityEngine;

public class EmptyBallBehavior : MonoBehaviour
{
    public bool isCorrect;

    [HideInInspector]
    public bool isFull;
}
