/*
 * Moves the player from UI button callbacks, aims the weapon and head from touchpad drags, and
 * plays step sounds and leg animations. move_button builds velocity from walk_value and
 * jump_value. FixedUpdate then moves the body by twice that velocity each second and eases the
 * camera after it. While the shot button is held, vertical touchpad movement sets the aim angle.
 * Otherwise the weapon and head ease back to level.
 */
using System.Collections;using System.Collections.Generic;using UnityEngine;public class p_movement : MonoBehaviour
{
    itens_controller items;
    public touchpad_ touchpad;
    public AudioSource source;
    public AudioClip clip;
    public GameObject player_model;
 public GameObject cam;
    public GameObject player_weapon_model;
    public GameObject head;
    public GameObject couch_button;
    public Transform raycast_spawn;
 public Animator leg_anim;
    public int walk_value;
    public int walk_anim;
    public Rigidbody2D rb2d;
    public Vector2 velocity;
    public int last_click;
    bool step;
    public int jump_value;
    public float weapon_rotation_value;
    // Start is called before the first frame update
    void Start()
    {
        rb2d = GetComponent<Rigidbody2D>();
        items = GetComponent<itens_controller>();
    }

    // Update is called once per frame
    void Update()
    {
        // The clamp runs before this frame's delta is added, so the value can leave the -15 to 24
        // range for one frame. For example, 24 plus 3 gives 27, which is clamped back to 24 on the
        // next frame.
        weapon_rotation_value = Mathf.Clamp(weapon_rotation_value,-15,24);
        weapon_rotation_value += touchpad.prAxis.y*Time.deltaTime;
       if(items.shot_button_value == 1)
       {
       player_weapon_model.transform.rotation = Quaternion.Lerp(player_weapon_model.transform.rotation,
        Quaternion.Euler(0,0,weapon_rotation_value),7*Time.deltaTime);
        head.transform.localRotation = Quaternion.Lerp(head.transform.localRotation,Quaternion.Euler(0,0,weapon_rotation_value),10*Time.deltaTime);}
        else
        {
            player_weapon_model.transform.rotation = Quaternion.Lerp(player_weapon_model.transform.rotation,
        Quaternion.Euler(0,0,0),7*Time.deltaTime);
        head.transform.localRotation = Quaternion.Lerp(head.transform.localRotation,Quaternion.Euler(0,0,0),10*Time.deltaTime);
        }

       // A new steps coroutine starts on every walking frame, but the step flag lets only one
       // sound through every 0.29 seconds.
       if(walk_anim == 1){StartCoroutine(steps());}
        leg_anim.SetInteger("value",walk_anim);

    }
       public void FixedUpdate()
       {
        rb2d.MovePosition(rb2d.position+ velocity*2*Time.fixedDeltaTime);
   // Inside FixedUpdate, Time.deltaTime returns the fixed step. The camera target sits 2 units
   // ahead in x, at a fixed y of -1.24 and a z of -10.
   cam.transform.position = Vector3.Slerp(cam.transform.position,new Vector3(transform.position.x+2
    ,-1.24f,-10.0f),6*Time.deltaTime);
        
       }
       public void move_button(int value)
       {   walk_value = value;
        if(value != 0)
        {
       last_click = value;}
       // x is the negated walk_value, so a value of 1 moves left. velocity is rebuilt only here,
       // so its y takes jump_value as it was at the last move_button call.
       velocity = new Vector2(-walk_value,jump_value);

       }
       public void jump()
       {
StartCoroutine(jump_coroutine());
       }
    public void anim_button(int value)
    {
        walk_anim = value;
    }
    /// <summary>
    /// value is ignored. Each call toggles walk_anim between 2 and 0 and turns the button to 270 or
    /// 90 degrees.
    /// </summary>
    public void couch(int value)
    {
        if(walk_anim == 2)
            {
                couch_button.transform.rotation = Quaternion.Euler(0,0,90);
        walk_anim = 0;
        
        } else
        {
                couch_button.transform.rotation = Quaternion.Euler(0,0,270);
        walk_anim = 2;

        }

    }
    private IEnumerator steps()
    {
        if(step == false )
        {
        step =true;
        source.PlayOneShot(clip);
        yield return new WaitForSeconds(0.29f);
        step = false;}
    }
    private IEnumerator jump_coroutine()
    {
        // jump_value is 2 for about 0.01 seconds and then stays at -1.
        jump_value = 2;
       
        yield return new WaitForSeconds(0.01f);
         jump_value =-1;
   
    }
}
