using UnityEngine;

public class trythat : MonoBehaviour
{
    private Vector3 originalPos;
    // Start is called before the first frame update
    void Start()
    {
        // Position is captured in Start, so reset() returns here.
        originalPos = gameObject.transform.position;
    }

    public void reset()
    {
        gameObject.transform.position = originalPos;
    }
}
