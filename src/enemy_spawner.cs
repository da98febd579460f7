using System.Collections;using System.Collections.Generic;using UnityEngine;public class enemy_spawner : MonoBehaviour
{
    public GameObject[] enemies;
    public Transform[] spawn_points;
    public int round;
    /// <summary>
    /// Called by round_door on each entry: round n spawns n enemies.
    /// </summary>
    public void next_round()
    {
        round++;
        PlayerPrefs.SetInt("rounds_survived", round - 1);
        for(int i = 0; i < round; i++)
        {
            Transform point = spawn_points[Random.Range(0, spawn_points.Length)];
            Instantiate(enemies[Random.Range(0, enemies.Length)], point.position, point.rotation);
        }
    }
}
