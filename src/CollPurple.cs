using UnityEngine;

/// <summary>
/// Plays this object's animation only when hit by an object named exactly "Purple".
/// </summary>
public class CollPurple : MonoBehaviour
{
    Animator ani;

    // Start is called before the first frame update
    void Start()
    {
        ani = GetComponent<Animator>();
    }

    /// <summary>
    /// Matching is by GameObject name, so renaming the ball breaks it.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D collisionInfo)
    {
        if (collisionInfo.gameObject.name == "Purple")
        {
            ani.enabled = true;
        }
    }
}
