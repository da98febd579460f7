using System.Collections;using System.Collections.Generic;using UnityEngine;public class player_ragdoll : MonoBehaviour
{
        public Rigidbody2D chest_rb;
    // Start is called before the first frame update
    void Start()
    {
        // The force is scaled by the first frame's delta. For example, 20000 × 0.0167 ≈ 333 at 60
        // fps. The ragdoll is removed after 3 s.
        chest_rb.AddForce(new Vector2(Random.Range(19000,21000),0)*Time.deltaTime);
      Destroy(this.gameObject,3);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
