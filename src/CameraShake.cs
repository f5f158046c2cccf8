using System.Collections;
using UnityEngine;

public class CameraShake : MonoBehaviour
{
    public float magnitude = 0.5f;
    public int shakes = 10;

    public void ShakeIt()
    {
        StartCoroutine(Shake());
    }

    /// <summary>
    /// Moves the main camera from side to side for a moment, then puts it back where it stood.
    /// </summary>
    IEnumerator Shake()
    {
        Transform cam = Camera.main.transform;
        Vector3 originalPos = cam.position;
        Vector3 pos = originalPos;
        for (int i = 0; i < shakes; i++)
        {
            pos.x = originalPos.x + (i % 2 == 0 ? magnitude : -magnitude);
            cam.position = pos;
            yield return new WaitForSeconds(0.05f);
        }
        cam.position = originalPos;
    }
}
