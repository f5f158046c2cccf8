/*
 * Overwrites the assigned Text with one fixed string on every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextCtrl : MonoBehaviour
{
public Text mytxt;
    private void Start()
    {

    }
    private void Update()
    {
            mytxt.text = "اللغه العربيه "; 
    }
}
