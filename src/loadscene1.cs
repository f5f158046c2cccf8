/*
 * Loads whichever scene is named by the string passed in.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class loadscene1 : MonoBehaviour
{

    public void LoadScene(string sceneName)
    { 
        SceneManager.LoadScene(sceneName);
    }

}
