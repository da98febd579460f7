using System.Collections;using System.Collections.Generic;using UnityEngine;public class round_door : MonoBehaviour
{
    enemy_spawner spawner;
    // Start is called before the first frame update
    void Start()
    {
        spawner = FindObjectOfType<enemy_spawner>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// The door stays in place, so every new player entry calls next_round again. An enemy_spawner
    /// must exist in the scene at Start.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.gameObject.tag == "player")
        {
            spawner.next_round();
        }
    }
}
