using UnityEngine;

public class vanish9 : MonoBehaviour
{
    public GameObject textEnglish;
    // Start is called before the first frame update
    void Start()
    {
        // First hides the text after 5 s, then again every 30 s.
        InvokeRepeating("LowerHealth", 5f, 30f);
    }

        void LowerHealth()
    {
        textEnglish.SetActive(false);
    }
}
