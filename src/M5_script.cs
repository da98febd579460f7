/*
 * Holds a weapon's settings and spawn transforms as public fields for the Unity inspector, and
 * defines no methods.
 */
using UnityEngine;
using UnityEngine.UI;

public class M5_script : MonoBehaviour
{
    public GameObject model;
	public int damage;
	public float rate; // 연사 주기(초)
	public float warm_value;
	public int reload_time;

	public float shot_pitch;
	
	// bullet spawner
	public Transform capsule_spawner;
	public Transform raycast_spawner;
	public Transform muzzle_pos;
}
