/*
 * Plays this object's AudioSource when an object tagged tamer starts touching it; Update is empty
 * and the exit handler checks the tag but does nothing.
 */
using UnityEngine;
using AppAdvisory.Ads;

public class Collision2 : MonoBehaviour

{
    private Animator ani;
    AudioClip pontysound;

    void Update()
    {
       
    }

    void OnCollisionEnter2D(Collision2D other)
    {

        if (other.collider.gameObject.tag == "tamer")

        {
            GetComponent<AudioSource>().Play();
           

        }

    }


    void OnCollisionExit2D(Collision2D collisionInfo)
    {
        if (collisionInfo.gameObject.tag == "tamer")
        {
           
        }
    }

}
