using System.Collections;using System.Collections.Generic;using UnityEngine;using UnityEngine.SceneManagement;public class P_Status : MonoBehaviour
{
    public int life;
    public GameObject ragdoll;
    public GameObject model;
    bool dead;
    // Start is called before the first frame update
    void Start()
    {
        // This game's counts, read by scene_4_manager and saved as records on death.
        PlayerPrefs.SetInt("enemies_killed", 0);
        PlayerPrefs.SetInt("rounds_survived", 0);
    }
    public void feel_hit(int damage)
    {
        life -= damage;
        if(life <= 0 && dead == false)
        {
            dead = true;
            if(PlayerPrefs.GetInt("enemies_killed") > PlayerPrefs.GetInt("max_kills"))
            {
                PlayerPrefs.SetInt("max_kills", PlayerPrefs.GetInt("enemies_killed"));
            }
            if(PlayerPrefs.GetInt("rounds_survived") > PlayerPrefs.GetInt("max_rounds"))
            {
                PlayerPrefs.SetInt("max_rounds", PlayerPrefs.GetInt("rounds_survived"));
            }
            PlayerPrefs.SetInt("times_played", PlayerPrefs.GetInt("times_played") + 1);
            Instantiate(ragdoll, transform.position, transform.rotation);
            model.SetActive(false);
            // The results screen comes after the ragdoll's 3 s.
            Invoke("results", 3);
        }
    }
    public void win_life(int value)
    {
        life += value;
    }
    void results()
    {
        SceneManager.LoadScene("4");
    }
}
