/*
 * Switches on this object's Animator when it collides with an object named Green; nothing in this
 * class switches it back off.
 */
using UnityEngine;

public class CollGreen : MonoBehaviour

{
    private Animator ani;
    // Use this for initialization
    void Start()
    {
        ani = GetComponent<Animator>();

    }
    void OnCollisionEnter2D(Collision2D collisionInfo)
    {
        if (collisionInfo.gameObject.name == "Green")
        {
            ani.enabled = true;
        }
    }
}
