using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class LevelMenu : MonoBehaviour
{
    public GameObject[] LevelButtons;

    public Image FadeScreen;

    private void Start()
    {
        SetUnlockedLevels();
    }

    public void LoadScene(string name) // were want to import the level
    {

        SceneManager.LoadScene(name);

    }

    private void UnlockLevel(int level)// in this method were want to unloack the level
    {
        // Key format must match the one SetUnlockedLevels and loadscene use: "LEVEL" plus the
        // number.
        string DataKey = "LEVEL" + level;

        PlayerPrefs.SetInt(DataKey, level);// to save the level
    }
    private void SetUnlockedLevels()
    {
        // Button i is level i+1, so LevelButtons[0] reads key "LEVEL1".
        for (int i = 0; i < LevelButtons.Length; i++)// I/LevelButtons.Length because level button is araray
        {
            // Only the key's presence counts; the stored value is never read.
            if (PlayerPrefs.HasKey("LEVEL" + (i + 1)))
            {
                LevelButtons[i].GetComponent<Button>().interactable = true;// to unlock the level by (true)
                // Child index 1 of each button must be its lock icon.
                LevelButtons[i].transform.GetChild(1).gameObject.SetActive(false);// to off the lock
            }
            else
            {
                LevelButtons[i].GetComponent<Button>().interactable = false;// false lock the level we don't need to enter it
                LevelButtons[i].transform.GetChild(1).gameObject.SetActive(true);// we want the lock appear
            }
        }
    }



}
