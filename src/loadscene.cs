/*
 * Unlocks and then loads the next scene in build order.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class loadscene : MonoBehaviour
{

    public void LoadScene()
    {
        Debug.Log(SceneManager.GetActiveScene().buildIndex + 1);

        // From build index 2 this saves LEVEL3, which LevelMenu checks to unlock its third button.
        PlayerPrefs.SetInt("LEVEL" + (SceneManager.GetActiveScene().buildIndex + 1), SceneManager.GetActiveScene().buildIndex + 1);
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);

    }



}
