/*
 * Counts the level's time down and shows the lose screen at zero. A coroutine lowers timeLeft once
 * a second while Update displays it; at zero, Update stops the coroutine, hides both masks, swaps
 * the idle and happy faces for the sad one, and enables playsound on the object named Clock.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using AppAdvisory.Ads;
public class Timer : MonoBehaviour
{
    public int timeLeft = 1;
    public GameObject losepanel;
    public GameObject coloredmask;
    public GameObject emptymask;
    public Text countdownText;

    AudioClip youLose;

    public GameObject idle;
    public GameObject sad;
    public GameObject habby;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine("LoseTime");    
    }

    // Update is called once per frame
    void Update()
    {
        countdownText.text = (" " + timeLeft);
        if (timeLeft <= 0)
        {
            // This block runs again on every later frame while timeLeft stays at or below zero.
            StopCoroutine("LoseTime");
            losepanel.SetActive(true);
            coloredmask.SetActive(false);
            emptymask.SetActive(false);
            GameObject.Find("Clock").GetComponent<playsound>().enabled = true;
            idle.SetActive(false);
            habby.SetActive(false);
            sad.SetActive(true);

        }
    }

    public void showads(){
        AdsManager.instance.ShowInterstitial();
    }

    IEnumerator LoseTime()
    {
        while (true)
        {

            yield return new WaitForSeconds(1);
            timeLeft -= 1;
        }
    }
}
