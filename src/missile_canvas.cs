using System.Collections;using System.Collections.Generic;using UnityEngine;public class missile_canvas : MonoBehaviour
{
   public missile_script missle;
   public GameObject canvas_;
   int calls;
    // Start is called before the first frame update
    void Start()
    {
       destroy_missile();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Start spends the first call, so only the next call destroys the missile and this canvas.
    /// Later calls do nothing.
    /// </summary>
    public void destroy_missile()
    {
        if(calls == 1)
        {
            missle.DestroyObj(); 
            
            Destroy(canvas_);
        }
        calls++;
    }
}
