/*
 * Runs a saw hazard cycle. run switches to frame 1, where saw_parent moves right at 1 unit per
 * second while the saw spins. Destroy switches back to frame 0, lets the saw move left for 10
 * seconds until can_run_void stops it, and schedules run again. Any player or enemy touching the
 * trigger takes 100 damage.
 */
using System.Collections;using System.Collections.Generic;using UnityEngine;public class saw_script : MonoBehaviour
{
  public int frame;
  public GameObject saw, saw_parent, father, mouse;
  public SpriteRenderer circle_sprite;
  public Color frame_1_color,frame_0_color;
  bool can_run;
    // Start is called before the first frame update
    void Start()
    {
        // The integer Random.Range(0,1) always returns 0, so run is scheduled with no delay.
        Invoke("run",Random.Range(0,1));
    }

    void FixedUpdate()
    {
        switch(frame)
        {
            case 0:
            if(can_run)
            {
            saw_parent.transform.localPosition+= new Vector3(-1*Time.fixedDeltaTime,0,0);
            // Inside FixedUpdate, Time.deltaTime returns the fixed step, so the saw spins at 300
            // degrees per second.
            saw.transform.Rotate(new Vector3(0,0,300)*Time.deltaTime);
            }
            break;
            case 1:
            saw_parent.transform.localPosition+= new Vector3(1*Time.fixedDeltaTime,0,0);
            saw.transform.Rotate(new Vector3(0,0,300)*Time.deltaTime);
            break;
        }
    }

     private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.transform.gameObject.tag == "player")
        {
          other.transform.gameObject.GetComponent<P_Status>().feel_hit(100);  }
        if(other.transform.gameObject.tag == "enemy")
        {
            other.transform.gameObject.GetComponent<enemy_script>().feel_hit(100f);
        }

    }
    public void Destroy()
    {
       // Only frame 1 reacts, so repeated calls while in frame 0 do nothing.
       if(frame == 1)
       {
        circle_sprite.color = frame_0_color;
        mouse.SetActive(false);
        frame = 0;
        // The integer range makes the next run come after 40 to 119 seconds.
        Invoke("run",Random.Range(40,120));
        Invoke("can_run_void",10);
       }
    }
    public void run()
    {
        can_run = true;
         saw.transform.localPosition = new Vector3(-9.991f,0,0);
        circle_sprite.color = frame_1_color;
        mouse.SetActive(true);

        frame = 1;
    }
    public void can_run_void()
    {
        can_run = false;
    }
}
