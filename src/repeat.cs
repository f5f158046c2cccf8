/*
 * Shows textEnglish seven seconds after start, then again every sixty seconds.
 */
using UnityEngine;

public class repeat : MonoBehaviour
{
    public GameObject textEnglish;
    void Start()
    {
        InvokeRepeating("LowerHealth", 7f, 60.0f);
    }
    
        void LowerHealth()
        {
            textEnglish.SetActive(true);

    }
}
