/*
 * Shows the game-over panel once all six assigned images are active, checking again every frame.
 */
using UnityEngine;

public class Control : MonoBehaviour
{
    public GameObject image1;
    public GameObject image2;
    public GameObject image3;
    public GameObject image4;
    public GameObject image5;
    public GameObject image6;
    public GameObject panelGameOver;                 

 

    void Update()
    {
        // activeInHierarchy is false when an image or any of its parents is inactive.
        if (image1.activeInHierarchy &&
            image2.activeInHierarchy &&
            image3.activeInHierarchy &&
            image4.activeInHierarchy &&
            image5.activeInHierarchy &&
            image6.activeInHierarchy)
        {
            panelGameOver.SetActive(true);

        }

    }

}
