using System.Collections;using System.Collections.Generic;using UnityEngine;public class side_left : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// This fires on every physics step while the player overlaps, so the first one removes the
    /// object.
    /// </summary>
    public void OnTriggerStay2D(Collider2D col)
    {
        if(col.transform.gameObject.tag == "player")
        {
            Destroy(this.gameObject);
        }
    }
}
