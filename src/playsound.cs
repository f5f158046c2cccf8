using UnityEngine;
using UnityEngine.SceneManagement;

public class playsound : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Plays once, when this component is first enabled.
        GetComponent<AudioSource>().Play();
    }

    public void changeTxt()
    {
        // Reloading the active scene resets its state, including the timer.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
}
