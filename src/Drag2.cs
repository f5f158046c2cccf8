/*
 * Drags a piece with the pointer inside the visible area of the main camera and reports to a
 * GameManager2 whenever the drag ends or the piece reaches a screen edge. reset puts the piece
 * back where it was when Start ran and turns off the YouWin object.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class Drag2 : MonoBehaviour, IDragHandler, IEndDragHandler
{
    public float z;
    [HideInInspector] private List<Transform> EmptyBalls = new List<Transform>();
    [HideInInspector] private List<Transform> ColoredBalls = new List<Transform>();
    public GameManager2 manager;

    private Vector3 originalPos;
    public GameObject YouWin;

    // Start is called before the first frame update
    void Start()
    {

        // Recorded once at startup; later drags never update it, so reset always goes back to the
        // starting point.
        originalPos = gameObject.transform.position;
    }
    public void OnDrag(PointerEventData data)
    {
        Vector3 screenPosOffset = Input.mousePosition;
        // The pointer gives only screen x and y, so z sets how far in front of the camera the
        // piece is placed.
        screenPosOffset.z = z;
        transform.position = Camera.main.ScreenToWorldPoint(screenPosOffset);

        //if out of screen...
        Vector3 screenPos = Camera.main.ScreenToWorldPoint(Vector2.zero); // Bottom left of the screen
        Vector3 screenPos2 = Camera.main.ScreenToWorldPoint(new Vector2(Screen.width, Screen.height)); // Top right of the screen
        Vector3 pos = transform.position;

        // Each edge check works on the unclamped position and fires its own end-drag call, so a
        // corner crossing triggers two placement checks.
        if (transform.position.x < screenPos.x) { 
            OnEndDrag(data); 
        pos.x = screenPos.x; 
        
        } // Left side of the screen
        if (transform.position.x > screenPos2.x) { 
            OnEndDrag(data); 
        pos.x = screenPos2.x; } // Right side
        if (transform.position.y < screenPos.y) {
            OnEndDrag(data); 
         pos.y = screenPos.y; } // Bottom
        if (transform.position.y > screenPos2.y) { OnEndDrag(data); 
        pos.y = screenPos2.y; } // Top
        // The clamped copy is written back only after all four checks.
        transform.position = pos;
    }

    public void OnEndDrag(PointerEventData data)
    {
        manager.CheckCircles();
    }

    public void reset()
    {



        gameObject.transform.position = originalPos;
        
       YouWin.SetActive (false);
    }
}
