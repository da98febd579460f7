/*
 * Fires a hitscan weapon during a timed special. use starts special, which hides circle and mouse
 * and sets use_state for 6 seconds. During that window, Update starts a shoot coroutine every
 * frame, and the is_shooting flag lets only one shot run at a time. Each shot casts a ray, damages
 * an enemy it hits, flashes one random muzzle object, ejects a casing and plays a sound at a
 * random pitch. After the window ends, special waits 50 seconds more before it plays clip2 again
 * and shows circle and mouse.
 */
using System.Collections;using System.Collections.Generic;using UnityEngine;public class minigun_player : MonoBehaviour
{
    AudioSource source;
    public AudioClip clip,clip2;
    public GameObject circle, mouse;
    public GameObject capsule_prefab;
    public GameObject[] muzzle_flash;
    public bool is_shooting;
    public bool use_state;

    public   Transform raycast_spawner;
        public   Transform capsule_spawner;
    private RaycastHit2D hit;
    public int mask;
    // Start is called before the first frame update
    void Start()
    {
        source = GetComponent<AudioSource>();
        // The ground layer is in the mask so terrain stops the ray, but only objects tagged enemy
        // take damage.
        mask = LayerMask.GetMask("enemy", "ground");
    }

    void Update()
    {
        // The mouse object spins at 20 degrees per second whether or not the special is active.
        mouse.transform.Rotate(new Vector3(0,0,20*Time.deltaTime));
        // A new coroutine starts every frame while the special is active. The is_shooting check
        // inside shoot makes all but one return at once, so the fire rate comes from its two
        // waits: about 0.098 s, roughly 10 shots per second. Damage is 40 to 59, because the
        // integer Range excludes 60.
        if(use_state == true)
        {
            StartCoroutine(shoot(Random.Range(40,60)));
        }


    }
    /// <summary>
    /// With true, exactly one random element is turned on and the rest are turned off. With false,
    /// all are turned off. If the array is empty, neither loop runs.
    /// </summary>
    public void active_desative_muzzle_flash(bool val)
    {
        if(val == true)
        {
            int chosen = Random.Range(0,muzzle_flash.Length);
            for(int x = 0; x < muzzle_flash.Length; x++)
            {
                if(chosen == x )
                {
muzzle_flash[chosen].SetActive(true); }
                else{
                    muzzle_flash[x].SetActive(false);
                }
            }
        }
        else{
            for(int x = 0; x < muzzle_flash.Length; x++)
            {
                muzzle_flash[x].SetActive(false);
            }
        }
    }
    /// <summary>
    /// is_shooting is set before the first yield and cleared only after the last one, so every
    /// coroutine started in between exits at once.
    /// </summary>
    public IEnumerator shoot(int damage_)
    { if(is_shooting == false)
        {
is_shooting = true;
         active_desative_muzzle_flash(true);
        // The ray runs up to 1000 units along raycast_spawner's local x axis.
        hit = Physics2D.Raycast(new Vector2(raycast_spawner.transform.position.x,raycast_spawner.transform.position.y),raycast_spawner.transform.right,1000,mask);
        Debug.DrawRay(new Vector2(raycast_spawner.transform.position.x,raycast_spawner.transform.position.y),raycast_spawner.transform.right);
        // A miss leaves hit.transform null, so that test comes first and the tag is never read.
        if(hit.transform != null && hit.transform.gameObject.tag == "enemy")
        {
              hit.transform.gameObject.GetComponent<enemy_script>().feel_hit(damage_); 
            
        }
        yield return new WaitForSeconds(0.018f);
            active_desative_muzzle_flash(false);
            // The casing takes capsule_spawner's local rotation, is pushed by a world force of
            // (100, 100), and is removed after 2 seconds.
            GameObject cap = Instantiate(capsule_prefab,capsule_spawner.transform.position,capsule_spawner.transform.localRotation);
cap.GetComponent<Rigidbody2D>().AddForce(new Vector3(100,100));
            Destroy(cap.gameObject,2);

source.pitch = Random.Range(0.9f,1.3f);
    source.PlayOneShot(clip);
           yield return new WaitForSeconds(0.08f);
is_shooting = false;
        }
    }
    public void use()
    {
if(use_state == false)
{
    StartCoroutine(special());
}
    }
    public IEnumerator special()
    {
        source.PlayOneShot(clip2);
        circle.gameObject.SetActive(false);
        mouse.gameObject.SetActive(false);
        use_state = true;
        yield return new WaitForSeconds(6);
        use_state = false;
        // clip2 plays both when the special starts and when this cooldown ends.
        yield return new WaitForSeconds(50);
        source.PlayOneShot(clip2);
        circle.gameObject.SetActive(true);
        mouse.gameObject.SetActive(true);

    }
}
