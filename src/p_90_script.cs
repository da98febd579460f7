/*
 * Holds settings and transform anchors for one gun. The code shown here only stores them and does
 * nothing with them.
 */
using System.Collections;using System.Collections.Generic;using UnityEngine;
public class p_90_script : MonoBehaviour
{
   public GameObject model;
    public int damage;
    public float rate;
    public float warm_value;
    public int reload_time;
    public float shot_pitch;
    public Transform capsule_spawner;
    public Transform raycast_spawner;
    public Transform muzzle_pos;

}
