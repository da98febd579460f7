/*
 * Unity component with no methods: it only exposes public fields for the Inspector or other
 * scripts to set.
 */
using UnityEngine;

public class AR23 : MonoBehaviour {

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
