/*
 * After waiting time seconds (2.5 by default), activates the English text, the Arabic language
 * object, the menu button and the close button.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class vanish10 : MonoBehaviour
{
    public GameObject Arabiclang;
    public GameObject textEnglish;
    public GameObject menubtn;
    public GameObject closebtn;
    public float time = 2.5f;

    IEnumerator Start()
    {
        yield return new WaitForSeconds(time);

        textEnglish.SetActive(true);
        Arabiclang.SetActive(true);
        menubtn.SetActive(true);
        closebtn.SetActive(true);
    }

  
}
