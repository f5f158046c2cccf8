using UnityEngine;

/// <summary>
/// Plays this object's animation only when hit by an object named exactly "Yellow".
/// </summary>
public class CollYellow : MonoBehaviour
{
    Animator ani;

    // Start is called before the first frame update
    void Start()
    {
        ani = GetComponent<Animator>();
    }

    /// <summary>
    /// The name check is exact and case-sensitive; "yellow" would not match.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D collisionInfo)
    {
        if (collisionInfo.gameObject.name =="Yellow")
        {
            ani.enabled = true;
        }
    }
}
