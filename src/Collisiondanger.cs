/*
 * Treats contact with an object tagged tamer as a failure: it plays a sound, shakes the camera
 * through CameraShake, shows Collapse and sad in place of idle, and calls reset on the trythat
 * component of eight mask objects. When that contact ends, the Animator is disabled and the Wait
 * coroutine later puts idle back.
 */
using UnityEngine;
using System.Collections;


public class Collisiondanger : MonoBehaviour

{
    private Animator ani;
    AudioClip pontysound;

    public GameObject idle;
    public GameObject sad;
    public GameObject Collapse;
    bool waitActive = false;

    public GameObject mask1;

    public GameObject mask2;

    public GameObject mask3;

    public GameObject mask4;

    public GameObject mask5;

    public GameObject mask6;

    public GameObject mask7;

    public GameObject mask8;


    /// <summary>
    /// Restores the idle pose three seconds after contact ends; a new contact cancels it.
    /// </summary>
    IEnumerator Wait()
    {
        waitActive = true;
        yield return new WaitForSeconds(3);
        Collapse.SetActive(false);
        idle.SetActive(true);
        sad.SetActive(false);

    }
    void Update()
    {
        ani = GetComponent<Animator>();

    }
    void OnCollisionEnter2D(Collision2D other)
{

        if (other.collider.gameObject.tag == "tamer")

        {
            // Cancels any Wait still pending from an earlier contact, so idle is not restored
            // partway through this new contact.
            StopAllCoroutines();
            GetComponent<AudioSource>().Play();
            GetComponent<CameraShake>().ShakeIt();

            Collapse.SetActive(true);

            idle.SetActive(false);
            sad.SetActive(true);

            // Each mask must have a trythat component, or GetComponent returns null and the call
            // throws.
            mask1.GetComponent<trythat>().reset();
            mask2.GetComponent<trythat>().reset();
            mask3.GetComponent<trythat>().reset();
            mask4.GetComponent<trythat>().reset();
            mask5.GetComponent<trythat>().reset();
            mask6.GetComponent<trythat>().reset();
            mask7.GetComponent<trythat>().reset();
            mask8.GetComponent<trythat>().reset();
        }
    }


void OnCollisionExit2D(Collision2D collisionInfo)
    {
    if (collisionInfo.gameObject.tag == "tamer") 
    { 
        // ani is the reference refreshed in Update.
        ani.enabled = false; 
            StartCoroutine(Wait());
    }
}

}
