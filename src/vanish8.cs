/*
 * Waits time seconds (2.5 by default), then shows the English text, the Arabic language object and
 * the menu button.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class vanish8 : MonoBehaviour
{
    public GameObject Arabiclang;
    public GameObject textEnglish;
    public GameObject menubtn;
    public float time = 2.5f;

    IEnumerator Start()
    {
        yield return new WaitForSeconds(time);

        textEnglish.SetActive(true);
        Arabiclang.SetActive(true);
        menubtn.SetActive(true);
    }

}
