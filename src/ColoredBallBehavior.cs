/*
 * Holds a single public name string that is set in the Inspector.
 */
using UnityEngine;

public class ColoredBallBehavior : MonoBehaviour
{

    public string name;
}
