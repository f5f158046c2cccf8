/*
 * Plays this object's AudioSource and enables its Animator when an object tagged tamer touches it,
 * then disables the Animator when that contact ends.
 */
using UnityEngine;
using AppAdvisory.Ads;

public class Collision : MonoBehaviour

{
    private Animator ani;
    AudioClip pontysound;

    void Update()
    {
        // ani is looked up every frame, and both collision handlers use this stored reference.
        ani = GetComponent<Animator>();
    }

    void OnCollisionEnter2D(Collision2D other)
    {

        if (other.collider.gameObject.tag == "tamer")

        {
            GetComponent<AudioSource>().Play();
            ani.enabled = true;


        }

    }


    void OnCollisionExit2D(Collision2D collisionInfo)
    {
        if (collisionInfo.gameObject.tag == "tamer")
        {
            ani.enabled = false;
        }
    }

}
