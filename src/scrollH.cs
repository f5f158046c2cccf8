using UnityEngine;

public class scrollH : MonoBehaviour
{
    public float speed=.5f;
    // Start is called before the first frame update
    void Start()
    {
     
    }

    // Update is called once per frame
    void Update()
    {
        // Offset is absolute time times speed: at 0.5, after 4 s x = 2.
        Vector2 offset = new Vector2(Time.time * speed, 0);
        GetComponent<Renderer>().material.mainTextureOffset=offset;
    }
}
