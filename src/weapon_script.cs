/*
 * Fires a hitscan laser weapon that heats up as it shoots. use() starts the shoot coroutine. A
 * shot raycasts along raycast_spawner's right axis against the "enemy" layer, damages an enemy it
 * hits, stretches the beam to the hit distance and flashes one random muzzle sprite. It also kicks
 * the weapon's rotation, ejects a capsule and plays the clip, then blocks further shots for rate
 * seconds. Each shot adds warm_value to temperature. FixedUpdate cools it after a delay, eases the
 * kick back to zero and mirrors the heat in temp_img. Needs a p_movement on the same object.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class weapon_script : MonoBehaviour
{
    public Image temp_img;
    public p_movement move;
    public Transform capsule_spawner;
    public Transform raycast_spawner;
    public Transform muzzle_pos;
    public GameObject capsule_prefab;
    public GameObject muzzle_parent;
    public GameObject weapon_parent;
    public GameObject lazer;
    public AudioSource source;
    public AudioClip clip;
    public GameObject[] muzzle_flash;
    /// <summary>
    /// True from an accepted shot until its rate wait ends; any shoot call during that time exits
    /// without firing.
    /// </summary>
    public bool is_shooting;
    public float warm_value;

    public float distance_from_laser_to_enemy;

    public float rate;
    public float temperature;

    public float damage;
    public float final_damage;

    public float shot_pitch;

    public int masks;
    RaycastHit2D hit;

    void Start()
    {
        move = GetComponent<p_movement>();
        masks = LayerMask.GetMask("enemy");
        update_temperature_fill();
        lazer.transform.position = raycast_spawner.transform.position;
    }

    /// <summary>
    /// Seconds since the last accepted shot; shoot resets it to zero, and the cooling delays read
    /// it.
    /// </summary>
    float time;
    void FixedUpdate()
    {
        weapon_parent.transform.localRotation = Quaternion.Lerp(weapon_parent.transform.localRotation, Quaternion.Euler(0,0,0), 10 * Time.deltaTime);
        // Warming in shoot can push the value past 100, and cooling can push it below 0. This
        // clamp pulls it back at the start of the next step.
        temperature = Mathf.Clamp(temperature, 0, 100);
        time += Time.fixedDeltaTime;
        // From 90 up, cooling starts only 3 s after the last shot. Below 90, it starts after 1 s.
        if(temperature >= 90 && time > 3)
        {
            // At 35 per second, cooling from 100 to 90 takes about 0.29 s.
            temperature -= 35 * Time.fixedDeltaTime;
        }
        else if(time > 1 && temperature < 90) 
        { 
            temperature -= 35 * Time.fixedDeltaTime; 
        }
        update_temperature_fill();
    }
    public void active_desative_muzzle_flash(bool val)
    {
        if (val)
        {
            // The int overload excludes its upper bound, so with 3 flashes chosen is 0, 1 or 2.
            int chosen = Random.Range(0, muzzle_flash.Length);
            for (int p = 0; p < muzzle_flash.Length; p++)
            {
                if (chosen == p)
                {
                    muzzle_flash[chosen].SetActive(true);
                }
                else
                {
                    muzzle_flash[p].SetActive(false);
                }
            }
        }
        else
        {
            for (int i = 0; i < muzzle_flash.Length; i++)
            {
                muzzle_flash[i].SetActive(false);
            }
        }
    }
    public IEnumerator shoot(float rate_, float damage_)
    {
        // Heat is checked before warming is added. At 95 with a warm_value of 10 the shot still
        // fires, and the clamp then holds the result at 100.
        if (!is_shooting && temperature < 99)
        {
            time = 0;
            temperature += warm_value;
            is_shooting = true;
            active_desative_muzzle_flash(true);
            hit = Physics2D.Raycast(new Vector2(raycast_spawner.transform.position.x, raycast_spawner.transform.position.y), raycast_spawner.transform.right, 1000, masks);
            final_damage = damage + move.weapon_rotation_value;
            if (hit.transform != null && hit.transform.gameObject.tag == "enemy")
            {
               hit.transform.gameObject.GetComponentInParent<enemy_script>().feel_hit(final_damage);
            }
            distance_from_laser_to_enemy = hit.transform != null ? Vector2.Distance(raycast_spawner.transform.position, hit.transform.position) : 0;
            // Beam length follows the hit distance: 2 units gives an x scale of 56, and a shot that
            // meets no enemy shows no beam.
            lazer.transform.localScale = new Vector3(distance_from_laser_to_enemy * 28, 1.362656f, 0.5698006f);
            // The int overload gives a tilt of -6 to 5 degrees.
            weapon_parent.transform.localRotation = Quaternion.Euler(0, 0, Random.Range(-6, 6));
            yield return new WaitForSeconds(0.015f);
            lazer.transform.localScale = new Vector3(0, 1.362656f, 0.5698006f);
            active_desative_muzzle_flash(false);
            GameObject capsule = Instantiate(capsule_prefab, capsule_spawner.transform.position, capsule_spawner.transform.localRotation);
            // A walk_value of 0 adds a sideways push scaled by move.last_click; otherwise the
            // capsule is pushed straight up.
            if (move.walk_value == 0)
                capsule.GetComponent<Rigidbody2D>().AddForce(new Vector3(100 * move.last_click, 100));
            else
                capsule.GetComponent<Rigidbody2D>().AddForce(new Vector3(0, 100));
            Destroy(capsule.gameObject, 2);
            source.pitch = shot_pitch;
            source.PlayOneShot(clip);
            // Shots are spaced by about 0.015 s plus rate_.
            yield return new WaitForSeconds(rate_);
            is_shooting = false;
        }
    }
   
    public void update_temperature_fill() { 
        // A temperature of 45 gives a fill of 0.45.
        temp_img.fillAmount = (temperature / 100);
    }
    public void use()
    {
        StartCoroutine(shoot(rate, damage));
    }
}
