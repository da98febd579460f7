using System.Collections;using System.Collections.Generic;using UnityEngine;public class ragdoll_script : MonoBehaviour
{
    public Rigidbody2D chest_rb;
    public float value;   
    public BoxCollider2D chest, leg_r, leg_l;
    // Start is called before the first frame update
    void Start()
    {
      // value sets both size and direction. For example, value 1 at 60 fps gives about -1333 on x.
      chest_rb.AddForce(new Vector2(80000*-value,0)*Time.deltaTime);
      Destroy(this.gameObject,3);   
    }

    // Update is called once per frame
    void Update()
    {
        
    }
       public void Disable_Colliders()
    {
    }
}
