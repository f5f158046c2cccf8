using UnityEngine;

/// <summary>
/// Plays this object's animation only when hit by an object named exactly "Red".
/// </summary>
public class CollRed : MonoBehaviour
{
    Animator ani;

    // Start is called before the first frame update
    void Start()
    {
        ani = GetComponent<Animator>();
    }

    /// <summary>
    /// Starts the Animator on collision; it stays enabled afterwards.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D collisionInfo)
    {
        if(collisionInfo.gameObject.name =="Red")
        {
            ani.enabled = true;
        }
    }
}
