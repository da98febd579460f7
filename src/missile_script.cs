/*
 * A homing missile that turns and moves toward the object tagged player on each physics step and
 * keeps a canvas placed on itself. Start finds the player and starts an endless loop that flashes
 * three muzzle objects in turn. When a ray along its forward axis hits the player within distance
 * 1, the player takes 100 damage and DestroyObj runs. When ID is 1, DestroyObj first gives the
 * player 100 life, then spawns the particle and removes the missile.
 */
using System.Collections;using System.Collections.Generic;using UnityEngine;public class missile_script : MonoBehaviour
{
   public GameObject[] muzzles;
   public GameObject mouse_arrow;
   public GameObject Player;
   public float distance;
   RaycastHit2D hit;
   public GameObject canvas;
   public GameObject particle;
   public int ID;
    // Start is called before the first frame update
    void Start()
    {
        Player = GameObject.FindGameObjectWithTag("player");
        StartCoroutine(flash_muzzles());
    }

    void FixedUpdate()
    {
        if(canvas != null){
            canvas.transform.position = transform.position;}
        mouse_arrow.transform.Rotate(new Vector3(0,0,50)*Time.fixedDeltaTime);
        if(Player != null)
        {
            // distance is measured after the move, so this test uses the previous step's value. If
            // distance starts at 1 or less, the missile only turns on its first step.
            if(distance > 1)
            {
                    transform.position += transform.forward*4*Time.fixedDeltaTime;}
                // LookAt points the z axis at the player, which is the axis used for movement and
                // for the ray.
                transform.LookAt(Player.transform.position);
            distance = Vector2.Distance(Player.transform.position,transform.position);
        }
         hit = Physics2D.Raycast(new Vector2(transform.position.x,transform.position.y), transform.forward);
         // A ray that meets no collider has no transform: nothing to log or hit.
         if(hit.transform == null) return;

         Debug.Log(hit.transform.gameObject.name);
        if(hit.transform.gameObject.tag == "player" && distance < 1)
        {
            hit.transform.gameObject.GetComponent<P_Status>().feel_hit(100);
            DestroyObj();
        }
    }
    /// <summary>
    /// Each cycle lasts about 0.06 seconds and starts a fresh coroutine at its end, so the flashing
    /// repeats until the object is destroyed. muzzles needs at least three entries.
    /// </summary>
    public IEnumerator flash_muzzles()
    {
         muzzles[0].SetActive(true);
        yield return new WaitForSeconds(0.015f);
        muzzles[0].SetActive(false);
 muzzles[1].SetActive(true);
        yield return new WaitForSeconds(0.015f);
        muzzles[1].SetActive(false);
 muzzles[2].SetActive(true);
        yield return new WaitForSeconds(0.015f);
        muzzles[2].SetActive(false);
         yield return new WaitForSeconds(0.015f);
        StartCoroutine(flash_muzzles());
    }
    public void DestroyObj()
    {
        if(ID == 1)
        {
            Player.GetComponent<P_Status>().win_life(100);
        }
          Instantiate(particle,transform.position,transform.rotation);
        Destroy(this.gameObject);   
    }
}
