/*
 * Waits time seconds, then shows the English text, the Arabic object and the menu and close
 * buttons, and hides the start button.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class vanish11 : MonoBehaviour
{
    public GameObject Arabiclang;
    public GameObject textEnglish;
    public GameObject menubtn;
    public GameObject closebtn;
    public GameObject startbtn;
    public float time = 2.5f;
    // Start is called before the first frame update
    IEnumerator Start()
    {
        // Because Start returns IEnumerator, Unity runs it as a coroutine.
        yield return new WaitForSeconds(time);

        textEnglish.SetActive(true);
        Arabiclang.SetActive(true);
        menubtn.SetActive(true);
        closebtn.SetActive(true);
        startbtn.SetActive(false);
    }

   
}
