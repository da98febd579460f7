/*
 * Turns a drag on a UI element into an axis. Pointer down records the start position and keeps the
 * event data. Each Update then scales that event's delta by sensitivity into prAxis and smooths
 * axis toward it. Pointer up zeroes prAxis and raises pick when the pointer moved 10 pixels or
 * less. Only one pointer is tracked at a time.
 */
using System.Collections;using System.Collections.Generic;using UnityEngine;using UnityEngine.EventSystems;public class touchpad_ : MonoBehaviour,
    IPointerDownHandler, IPointerUpHandler
{
    private Vector3 startPosition;
    private PointerEventData eventData;
    
    [HideInInspector]
    public float sensitivity = 25f;
    
    [HideInInspector]
    public float pickThreshold = 10f;
     
    [HideInInspector]
    public float smoothing = 0.5f;
    
    public Vector2 axis = Vector2.zero;
    public Vector2 prAxis = Vector2.zero;
    
    public Vector3 touchPosition = Vector3.zero;

    [HideInInspector]
    public bool touched;

    [HideInInspector]
    public bool pick;
    
    private bool isPicked;

    public void OnEnable()
    {
        // Reset clears touch, pick, axis and prAxis.
        Reset();
    }
     
    public void OnPointerDown( PointerEventData data )
    {
        // A second pointer is ignored while the first is still down.
        if (touched)
        {
            return;
        }
        
        touched = true;
        eventData = data;
        startPosition = data.position;
        touchPosition = data.position;
    }

    private void Update()
    {
        // pick survives one full Update. The first pass sets isPicked, and the second clears both,
        // so readers have at least one frame to see it.
        if (pick)
        {
            if (isPicked)
            {
                pick = false;
                isPicked = false;
            }
            
            else
            {
                isPicked = true;
            }
        }
        
        // With smoothing 0.5, axis moves halfway each frame. For example, going from 0 toward 10
        // gives 5, then 7.5.
        axis = Vector2.Lerp(axis, prAxis, smoothing);
        
        if (!touched)
        {
            return;
        }
        
        // A 2-pixel delta at sensitivity 25 gives 50.
        prAxis = new Vector2( eventData.delta.x, eventData.delta.y)
            * sensitivity;
        
        touchPosition = eventData.position;
    }

    public void OnPointerUp(PointerEventData data)
    {
        if (!touched)
        {
            return;
        }
        
        touched = false;
        prAxis = Vector2.zero;
        Vector3 distance = startPosition - (Vector3)data.position;
               
        if (distance.magnitude <= pickThreshold)
        {
            pick = true;
        }
    }

    private void OnDisable()
    {
        Reset();
    }
    
    /// <summary>
    /// Unity also calls a method named Reset in the editor when the component is added or reset.
    /// </summary>
    private void Reset()
    {
        touched = false;
        pick = false;
        isPicked = false;
        axis = Vector2.zero;
        prAxis = Vector2.zero;
    }
}
