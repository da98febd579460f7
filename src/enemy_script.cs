/*
 * Subtracts damage from life. The first hit that brings life to zero or below adds one to
 * "enemies_killed", spawns the ragdoll and destroys the enemy.
 */
using System.Collections;using System.Collections.Generic;using UnityEngine;public class enemy_script : MonoBehaviour
{
    public float life;
    public GameObject ragdoll;
    bool dead;
    public void feel_hit(float damage)
    {
        life -= damage;
        if(life <= 0 && dead == false)
        {
            dead = true;
            PlayerPrefs.SetInt("enemies_killed", PlayerPrefs.GetInt("enemies_killed") + 1);
            Instantiate(ragdoll, transform.position, transform.rotation);
            Destroy(this.gameObject);
        }
    }
}
