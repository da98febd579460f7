/*
 * Equips the weapon whose slot matches the saved "active_id" and fires it while the shoot button
 * is held. Start hides every slot and finds which of four weapon script types the chosen object
 * carries. It then copies that script's stats and spawn points into the weapon_script on the same
 * object. Update calls weapon_script.use on each frame while shot_button has left the value at 1.
 */
using System.Collections;using System.Collections.Generic;using UnityEngine;public class itens_controller : MonoBehaviour
{
    // Indexed by the inv_primary_id values that the shop stores in "active_id".
    public GameObject[] weapons;
    public int shot_button_value;
    weapon_script weapon;
    // Start is called before the first frame update
    void Start()
    {
        weapon = GetComponent<weapon_script>();
        for(int i = 0; i < weapons.Length; i++)
        {
            if(weapons[i] != null)
            {
                weapons[i].SetActive(false);
            }
        }
        // An active_id outside 0 to weapons.Length - 1 throws IndexOutOfRangeException here,
        // before anything is equipped.
        GameObject w = weapons[PlayerPrefs.GetInt("active_id")];
        AR23 a = w.GetComponent<AR23>();
        if(a != null) equip(a.model, a.damage, a.rate, a.warm_value, a.shot_pitch, a.capsule_spawner, a.raycast_spawner, a.muzzle_pos);
        M5_script m = w.GetComponent<M5_script>();
        if(m != null) equip(m.model, m.damage, m.rate, m.warm_value, m.shot_pitch, m.capsule_spawner, m.raycast_spawner, m.muzzle_pos);
        MP3_script mp = w.GetComponent<MP3_script>();
        if(mp != null) equip(mp.model, mp.damage, mp.rate, mp.warm_value, mp.shot_pitch, mp.capsule_spawner, mp.raycast_spawner, mp.muzzle_pos);
        p_90_script p = w.GetComponent<p_90_script>();
        if(p != null) equip(p.model, p.damage, p.rate, p.warm_value, p.shot_pitch, p.capsule_spawner, p.raycast_spawner, p.muzzle_pos);
    }
    void equip(GameObject model, int damage, float rate, float warm_value, float shot_pitch, Transform capsule_spawner, Transform raycast_spawner, Transform muzzle_pos)
    {
        // Showing the model is the only change made to the weapon object; every stat is copied
        // onto the player's one weapon_script.
        model.SetActive(true);
        weapon.damage = damage;
        weapon.rate = rate;
        weapon.warm_value = warm_value;
        weapon.shot_pitch = shot_pitch;
        weapon.capsule_spawner = capsule_spawner;
        weapon.raycast_spawner = raycast_spawner;
        weapon.muzzle_pos = muzzle_pos;
    }

    // Update is called once per frame
    void Update()
    {
        if(shot_button_value == 1)
        {
            weapon.use();
        }
    }
    /// <summary>
    /// The shoot button passes 1 on press and 0 on release.
    /// </summary>
    public void shot_button(int value)
    {
        shot_button_value = value;
    }
}
